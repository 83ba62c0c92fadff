/*
 * Represents one invoice line tying an act to a payment. Quantity, unit price and VAT rate give
 * net, VAT and gross through Przelicz, and five fee amounts are kept alongside. One LoadCzynnosc
 * fills the line from an existing powiazanie_czynnosc_faktura row by its id. The other builds a
 * new line from an act's summed charges by repertory number and adds that act's fees to the passed
 * FakturaInfo. UpdateQuery, InsertQuery and DeleteQuery return SQL text for the link table,
 * escaping the title with EscapeSql, and execute nothing themselves.
 */
using System;
using System.Collections.Generic;
using FENLETEC.DB;
using System.Data;
using FENLETEC.Classes;
using FENLETEC.Classes.Information;

namespace FENLETEC.Classes.BasicData
{
    public class UslugaWPlatnosci : ICloneable
    {
        //numer lp danej usługi na fakturze
        private int lp;
        //właściwość do lp
        public int Lp
        {
            get { return lp; }
            // ListaUslugWPlatnosci.Add and RemoveAt overwrite this, so a value set here lasts only
            // until the next such call.
            set { lp = value; }
        }

        /// <summary>
        /// idPowiazania selects the link row that UpdateQuery and DeleteQuery target. The
        /// repertory-number loader sets it to -1.
        /// </summary>
        public long idPowiazania=0, idCzynnosci=0, idWypisu=0, idFaktury=0;
        public string numerCzynnosci;

        //indeks stawki w tabeli podatek_stawki
        public int idStawki;
        //właściwość dla indexu stawki
        public int IdStawki
        {
            get { return idStawki; }
            set { idStawki = value; }
        }

        //nazwa stawki vat
        private string stawkaNazwaSkr;
        //właściwość dla nazwy stawki podatku vat
        public string StawkaNazwaSkr
        {
            get { return stawkaNazwaSkr; }
            set { stawkaNazwaSkr = value; }
        }
        //tytul
        private string tytulem;
        //właściwość tytuł
        public string Tytulem
        {
            get { return tytulem; }
            set { tytulem = value; }
        }

        //cena jednostkowa usługi, ilość, netto, %, brutto
        private double ilosc;
        /// <summary>
        /// The property setters below round to two decimals, but Przelicz and both LoadCzynnosc
        /// methods write these fields directly, so the fields can carry more places. For example,
        /// 0.99 × 3 at 23 gives a VAT of 0.6831.
        /// </summary>
        private double cenaJednostkowa=0, procentPodatku=0, netto=0, brutto=0, kwotaVat=0;

        //właściwość ilosci
        public double Ilosc
        {
            get { return ilosc; }
            set { ilosc = value; }
        }
        //właściwość cena jednostkowa
        public double CenaJednostkowa
        {
            get { return cenaJednostkowa; }
            set { cenaJednostkowa = Math.Round(value, 2); }
        }
        //właściwość netto
        public double Netto
        {
            get { return netto; }
            set { netto = Math.Round(value, 2); }
        }
        //właściwość % podatku
        public double ProcentPodatku
        {
            get { return procentPodatku; }
            set { procentPodatku = value; }
        }
        //właściwość brutta
        public double Brutto
        {
            get { return brutto; }
            set { brutto = Math.Round(value, 2); }
        }
        //właściwość kwoty vat
        public double KwotaVat
        {
            get { return kwotaVat; }
            set { kwotaVat = Math.Round(value, 2); }
        }

        //kwoty poszczególnych opłat wynikających z faktury
        public double OplataSD=0, OplataPCC=0, OplataSkarbowa=0, OplataSadowa=0, OplataZaKW=0;

        //tworzymy gutpę, w której powtarza się dana czynność
        public List<UslugaWPlatnosci> Grupa = new List<UslugaWPlatnosci>();

        //czy grupa jest zgrupowana
        public bool Zgrupowane
        {
            get
            {
                // True when Grupa holds at least one line; an empty Grupa gives false.
                if (Grupa.Count > 0) return true;
                else return false;
            }
        }

        //konstruktor
        public UslugaWPlatnosci()
        {
            // Quantity starts at 1 and the rate id at 6 with a percentage of 0, so a fresh line
            // recalculates to zero until a price is set.
            lp = 1;
            idPowiazania = 0;
            idCzynnosci = 0;
            idFaktury = 0;
            numerCzynnosci = "";
            cenaJednostkowa = 0;
            ilosc = 1;
            idStawki = 6;
            procentPodatku = 0;
            stawkaNazwaSkr = "";
            tytulem = "";
            netto = 0;
            brutto = 0;
            kwotaVat = 0;
            OplataSD = 0;
            OplataPCC = 0;
            OplataSkarbowa = 0;
            OplataSadowa = 0;
            OplataZaKW = 0;
        }

        //wczytanie danych o czynności
        public UslugaWPlatnosci(string numer_repertorium, FakturaInfo faktura)
        {
            // Unlike the parameterless constructor, this one sets no defaults itself. If no act
            // matches, Lp, Ilosc and idStawki stay 0, numerCzynnosci, Tytulem and StawkaNazwaSkr
            // stay null, and fields with initializers keep 0.
            LoadCzynnosc(numer_repertorium, faktura);
        }
        public void LoadCzynnosc(int id_powiazania)
        {
            // Only the first row is read. The rate id and rate name are not taken from it, and
            // nothing is recalculated.
            DataTable dt_powiazania = BD.SExQueryDT("SELECT powiazanie_czynnosc_faktura.*, czynnosc.numer_repertorium FROM powiazanie_czynnosc_faktura LEFT JOIN czynnosc USING(id_czynnosci) WHERE id_powiazania LIKE '" + id_powiazania + "' GROUP BY id_czynnosci");
            // With no matching row the object is left unchanged.
            if (dt_powiazania.Rows.Count > 0)
            {
                idPowiazania = Convert.ToInt32(dt_powiazania.Rows[0]["id_powiazania"].ToString());
                idCzynnosci = Convert.ToInt32(dt_powiazania.Rows[0]["id_czynnosci"].ToString());
                ilosc = Convertions.DoubleMToR(dt_powiazania.Rows[0]["ilosc"].ToString());
                netto = Convertions.DoubleMToR(dt_powiazania.Rows[0]["wynagrodzenie_netto"].ToString());
                // The price is written to the field and skips the setter's rounding, so a net of
                // 100 at quantity 3 keeps 33.333…. A zero quantity leaves the previous price in
                // place, and idFaktury is not loaded here.
                if (ilosc != 0) cenaJednostkowa = netto / ilosc;
                procentPodatku = Convertions.DoubleMToR(dt_powiazania.Rows[0]["procent_podatku"].ToString());
                tytulem = dt_powiazania.Rows[0]["tytul_oplaty"].ToString();
                numerCzynnosci = dt_powiazania.Rows[0]["numer_repertorium"].ToString();
            }
        }
        public void LoadCzynnosc(string numer_repertorium, FakturaInfo faktura)
        {
            // The row is read through column names equal to the aggregate expressions, so the
            // SELECT text and the keys below must change together. If several acts match, only the
            // first grouped row is used.
            DataTable dt_powiazania = BD.SExQueryDT("SELECT czynnosc.id_czynnosci, tytul, tresc, oplata.id_stawki, oplata.procent_podatku, podatek_stawki.nazwa_skr, sum(oplata.wynagrodzenie_notariusza), sum(oplata.podatek_vat), sum(oplata_sadowa), sum(oplata_skarbowa), sum(podatek_od_spadkow_i_darowizn), sum(podatek_od_czynnosci_cywilnoprawnych), sum(oplata_za_druk_ksiegi_wieczystej) FROM czynnosc, oplata, podatek_stawki WHERE czynnosc.numer_repertorium LIKE '" + EscapeSql(numer_repertorium) + "' AND czynnosc.id_czynnosci = oplata.id_czynnosci AND oplata.id_stawki = podatek_stawki.id_stawki GROUP BY id_czynnosci");
            if (dt_powiazania.Rows.Count > 0)
            {
                // -1 is not a stored link id, so UpdateQuery and DeleteQuery built from this line
                // target id_powiazania '-1', and a list's DeleteOtherQuery lists -1.
                idPowiazania = -1;
                idCzynnosci = Convert.ToInt32(dt_powiazania.Rows[0]["id_czynnosci"].ToString());
                IdStawki = Convert.ToInt32(dt_powiazania.Rows[0]["id_stawki"].ToString());
                ProcentPodatku = Convertions.DoubleMToR(dt_powiazania.Rows[0]["procent_podatku"].ToString());
                StawkaNazwaSkr = dt_powiazania.Rows[0]["nazwa_skr"].ToString();
                ilosc = 1;
                // The act's summed notary fee becomes the price at quantity 1. It stays unrounded
                // because the field is set directly.
                cenaJednostkowa = Convertions.DoubleMToR(dt_powiazania.Rows[0]["sum(oplata.wynagrodzenie_notariusza)"].ToString());
                tytulem = "Za Rep. A nr " + numer_repertorium + " - " + dt_powiazania.Rows[0]["tytul"].ToString();
                // An empty tytul replaces the whole prefixed title with tresc alone, without the
                // repertory number.
                if (dt_powiazania.Rows[0]["tytul"].ToString() == "") tytulem = dt_powiazania.Rows[0]["tresc"].ToString();
                numerCzynnosci = numer_repertorium;
                //zwiększamy wartości opłat na fakturze
                faktura.OplataSadowa += Convertions.DoubleMToR(dt_powiazania.Rows[0]["sum(oplata_sadowa)"].ToString());
                faktura.OplataSkarbowa += Convertions.DoubleMToR(dt_powiazania.Rows[0]["sum(oplata_skarbowa)"].ToString());
                faktura.OplataSd += Convertions.DoubleMToR(dt_powiazania.Rows[0]["sum(podatek_od_spadkow_i_darowizn)"].ToString());
                faktura.OplataPcc += Convertions.DoubleMToR(dt_powiazania.Rows[0]["sum(podatek_od_czynnosci_cywilnoprawnych)"].ToString());
                faktura.OplataZaKsiege += Convertions.DoubleMToR(dt_powiazania.Rows[0]["sum(oplata_za_druk_ksiegi_wieczystej)"].ToString());
                // Derives net, VAT and gross from the price just loaded, e.g. 250 × 1 at 23 gives
                // 250, 57.5 and 307.5.
                Przelicz();
            }
        }
        //ponowne przeliczenie netto i brutto
        public void Przelicz()
        {
            // Example: 50 × 2 at 8 gives netto 100, kwotaVat 8 and brutto 108. Nothing in this
            // method rounds.
            netto = cenaJednostkowa * ilosc;
            kwotaVat = netto * procentPodatku / 100;
            brutto = netto + kwotaVat;
        }

        public string UpdateQuery()
        {
            // Writes the same columns that Read loads except id_faktury, which is left as stored.
            // Numbers pass through Convertions.ToStringMySql and the title through EscapeSql.
            return "UPDATE powiazanie_czynnosc_faktura SET id_czynnosci='" + idCzynnosci + "', wynagrodzenie_netto='" +
                Convertions.ToStringMySql(Netto) + "', ilosc='" + Convertions.ToStringMySql(Ilosc) + "', id_stawki='" + idStawki +
                "', procent_podatku='" + Convertions.ToStringMySql(ProcentPodatku) +
                "', tytul_oplaty='" + EscapeSql(Tytulem) + "' WHERE id_powiazania ='" + idPowiazania + "';";
        }
        public string InsertQuery(long id_platnosci)
        {
            // VALUES has no column list, so the values must follow the table's column order:
            // id_powiazania as '0', id_czynnosci, the payment id, net, quantity, rate id,
            // percentage and title.
            return "INSERT INTO powiazanie_czynnosc_faktura VALUES('0', " + idCzynnosci + ", " + id_platnosci + ", " +
                Convertions.ToStringMySql(Netto) + ", " + Convertions.ToStringMySql(Ilosc) + ", " + idStawki + ", " +
                Convertions.ToStringMySql(ProcentPodatku) + ", '" + EscapeSql(Tytulem) + "');";
        }
        public string DeleteQuery()
        {
            // Builds removal of this single link row by idPowiazania; DeleteOtherQuery on the list
            // covers removal of many rows.
            return "DELETE FROM powiazanie_czynnosc_faktura WHERE id_powiazania ='" + idPowiazania + "';";
        }

        //zabezpieczenie tekstu wstawianego do zapytania
        private static string EscapeSql(string value)
        {
            if (value == null) return value;
            // Backslashes are doubled first so that the backslash put before each quote is not
            // doubled again: O'Brien becomes O\'Brien and a\b becomes a\\b. A null title comes
            // back as null, which string concatenation in the query builders turns into empty
            // text.
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        //object inteface
        public object Clone()
        {
            // Copies every field. Strings cannot change in place, but the clone and the original
            // share one Grupa list object.
            return this.MemberwiseClone();
        }
    }
}
