/*
 * Carries one fee row of the Oplata table between the database and the repertorium printout.
 * Create fills the properties from a DataRow by column name. Wartosci returns them as an array in
 * exactly the order of Kolumny, with the owning activity id placed second, so
 * RepertoriumOperationData can pair each column with a numbered parameter when it builds an INSERT
 * or UPDATE. ToString gives a one-line summary of the amounts.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Opłata czynności (wiersz tabeli Oplata) w listach i wydrukach repertorium.
    /// </summary>
    public sealed class PriceData
    {
        public long IdOplaty { get; set; }
        public double WartoscPrzedmiotu { get; set; }
        public string GrupaPodatkowa { get; set; } = "";
        public double PodatekOdSpadkowIDarowizn { get; set; }
        public double StawkaPodatku { get; set; }
        public double PodatekOdCzynnosciCywilnoPrawnych { get; set; }
        public double OplataSkarbowa { get; set; }
        public double OplataSadowa { get; set; }
        public double OplataZaDrukKsiegiWieczystej { get; set; }
        public double WynagrodzenieNotariusza { get; set; }
        public double PodatekVat { get; set; }
        public double WplatyNaRachunkiDysponentow { get; set; }

        /// <summary>
        /// Kolumny tabeli Oplata w kolejności wartości z Wartosci(idCzynnosci).
        /// </summary>
        public static readonly string[] Kolumny = { "id_oplaty", "id_czynnosci", "wartosc_przedmiotu", "grupa_podatkowa", "podatek_od_spadkow_i_darowizn",
            "stawka_podatku", "podatek_od_czynnosci_cywilnoprawnych", "oplata_skarbowa", "oplata_sadowa", "oplata_za_druk_ksiegi_wieczystej",
            "wynagrodzenie_notariusza", "podatek_vat", "wplaty_na_rachunki_dysponentow" };

        /// <summary>
        /// Index i of the result belongs to Kolumny[i], with 13 values for 13 columns, so a new
        /// column must be added to both at the same position. IdOplaty comes first because Wiersz
        /// in RepertoriumOperationData uses the first pair as the UPDATE key.
        /// </summary>
        public object[] Wartosci(long idCzynnosci)
        {
            return new object[] { IdOplaty, idCzynnosci, WartoscPrzedmiotu, GrupaPodatkowa, PodatekOdSpadkowIDarowizn, StawkaPodatku,
                PodatekOdCzynnosciCywilnoPrawnych, OplataSkarbowa, OplataSadowa, OplataZaDrukKsiegiWieczystej, WynagrodzenieNotariusza, PodatekVat,
                WplatyNaRachunkiDysponentow };
        }

        public static PriceData Create(DataRow dr)
        {
            PriceData p = new PriceData();
            p.IdOplaty = Convert.ToInt64(dr["id_oplaty"]);
            p.WartoscPrzedmiotu = Convert.ToDouble(dr["wartosc_przedmiotu"]);
            // ToString on DBNull gives an empty string, so a null tax group becomes "".
            p.GrupaPodatkowa = dr["grupa_podatkowa"].ToString();
            p.PodatekOdSpadkowIDarowizn = Convert.ToDouble(dr["podatek_od_spadkow_i_darowizn"]);
            p.StawkaPodatku = Convert.ToDouble(dr["stawka_podatku"]);
            p.PodatekOdCzynnosciCywilnoPrawnych = Convert.ToDouble(dr["podatek_od_czynnosci_cywilnoprawnych"]);
            p.OplataSkarbowa = Convert.ToDouble(dr["oplata_skarbowa"]);
            p.OplataSadowa = Convert.ToDouble(dr["oplata_sadowa"]);
            p.OplataZaDrukKsiegiWieczystej = Convert.ToDouble(dr["oplata_za_druk_ksiegi_wieczystej"]);
            p.WynagrodzenieNotariusza = Convert.ToDouble(dr["wynagrodzenie_notariusza"]);
            p.PodatekVat = Convert.ToDouble(dr["podatek_vat"]);
            p.WplatyNaRachunkiDysponentow = Convert.ToDouble(dr["wplaty_na_rachunki_dysponentow"]);
            return p;
        }

        /// <summary>
        /// "F" uses the current culture's default number of decimals, so 1234.5 prints as 1234.50
        /// under a culture with two decimal digits. The tax group and rate are left out.
        /// </summary>
        public override string ToString()
        {
            return "Wartość przedmiotu: " + WartoscPrzedmiotu.ToString("F") + ", wynagrodzenie: " + WynagrodzenieNotariusza.ToString("F") + ", VAT: " +
                PodatekVat.ToString("F") + ", PCC: " + PodatekOdCzynnosciCywilnoPrawnych.ToString("F") + ", SD: " + PodatekOdSpadkowIDarowizn.ToString("F") +
                ", opłata skarbowa: " + OplataSkarbowa.ToString("F") + ", sądowa: " + OplataSadowa.ToString("F") + ", druk KW: " +
                OplataZaDrukKsiegiWieczystej.ToString("F") + ", wpłaty na rachunki: " + WplatyNaRachunkiDysponentow.ToString("F");
        }
    }

    /// <summary>
    /// Opłaty jednej czynności.
    /// </summary>
    public sealed class PriceDataCollection : List<PriceData>
    {
    }
}
