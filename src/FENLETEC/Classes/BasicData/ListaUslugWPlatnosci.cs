/*
 * Holds the invoice lines of one payment as a list and keeps their Lp positions numbered from 1
 * through its own Add and RemoveAt. It sums net amounts, VAT and the five fee kinds over all
 * lines. Read fills the list from powiazanie_czynnosc_faktura for one payment and recalculates
 * each line with UslugaWPlatnosci.Przelicz. DeleteOtherQuery and DeleteAllQuery only build SQL
 * text for a caller to run. Clone copies every line through the line's own Clone.
 */
using System;
using System.Collections.Generic;
using FENLETEC.DB;
using FENLETEC.Classes;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Classes.BasicData
{
    public class ListaUslugWPlatnosci: List<UslugaWPlatnosci>, ICloneable
    {
        //suma netto i plus vat
        public double SumaNetto()
        {
            // Uses quantity times unit price rather than each line's stored Netto, so it agrees
            // with Przelicz results but not with a Netto set directly. An empty list gives 0.
            double suma = 0;
            foreach (UslugaWPlatnosci usluga in this)
            {
                suma += usluga.Ilosc * usluga.CenaJednostkowa;
            }
            return suma;
        }
        public double SumaVat()
        {
            double suma = 0;
            // stawki[0] holds each VAT percentage in order of first appearance, and stawki[i] for
            // i ≥ 1 holds the net amounts of the lines taxed at stawki[0][i - 1].
            List<List<double>> stawki = new List<List<double>>();
            stawki.Add(new List<double>());
            //tworzymy listę stawek vat
            int sIndex;
            //dla każdach stawki vat występującej na danej usłudze
            foreach (UslugaWPlatnosci usluga in this)
            {
                // A rate found at position 0 goes to the else branch and gets a second group of
                // its own. Each group is multiplied by its own rate, so the total comes out the
                // same.
                sIndex = stawki[0].IndexOf(usluga.ProcentPodatku);
                //jeżeli stawka już występuje
                if (sIndex > 0)
                {
                    stawki[sIndex + 1].Add(usluga.Ilosc * usluga.CenaJednostkowa);
                }
                else
                {
                    stawki[0].Add(usluga.ProcentPodatku);
                    stawki.Add(new List<double>());
                    stawki[stawki.Count - 1].Add(usluga.Ilosc * usluga.CenaJednostkowa);
                }
            }
            for (int i = 1; i < stawki.Count; i++)
            {
                double Suma = 0;
                foreach (double temp in stawki[i])
                {
                    Suma += temp;
                }
                suma += Suma * stawki[0][i - 1];
            }
            return suma / 100;
        }

        //suma podatków
        public double SumaSD()
        {
            double suma = 0;
            // Each fee total adds that one field over all lines, and an empty list gives 0.
            foreach (UslugaWPlatnosci i in this) { suma += i.OplataSD; }
            return suma;
        }
        public double SumaPCC()
        {
            double suma = 0;
            foreach (UslugaWPlatnosci i in this) { suma += i.OplataPCC; }
            return suma;
        }
        public double SumaSkarbowa()
        {
            double suma = 0;
            foreach (UslugaWPlatnosci i in this) { suma += i.OplataSkarbowa; }
            return suma;
        }
        public double SumaSadowa()
        {
            double suma = 0;
            foreach (UslugaWPlatnosci i in this) { suma += i.OplataSadowa; }
            return suma;
        }
        public double SumaZaKW()
        {
            double suma = 0;
            foreach (UslugaWPlatnosci i in this) { suma += i.OplataZaKW; }
            return suma;
        }

        //indeks danej czynności
        public int FindIndex(long idCzunnosci)
        {
            // Ids below 1 return -1 without searching, so lines with the default idCzynnosci of 0
            // are never matched. Otherwise the first matching position is returned.
            if (idCzunnosci < 1) return -1;
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].idCzynnosci == idCzunnosci) return i;
            }
            return -1;
        }

        //querry do usuwania wszystkich usług nie będących na liście
        public string DeleteOtherQuery(long id_platnosci)
        {
            string query = "DELETE FROM powiazanie_czynnosc_faktura WHERE id_faktury=";
            // With no lines the NOT IN clause is left out, so the query removes every link of that
            // payment, the same text that DeleteAllQuery returns.
            if (Count < 1) return query + id_platnosci + ";";
            query = query + id_platnosci + " AND id_powiazania NOT IN(";
            //dodajemy wszystkie usługi z listy usług
            foreach (UslugaWPlatnosci it in this)
            {
                query = query + it.idPowiazania + ", ";
            }
            // Example: payment 7 with links 3 and 5 builds "...id_faktury=7 AND id_powiazania NOT
            // IN(3, 5, ", and Remove cuts the trailing comma and space before ");" is added. Lines
            // not yet stored carry idPowiazania 0 or -1 and are listed too.
            return query.Remove(query.Length - 2) + ");";
        }
        //querry do usuwania wszystkich usług dla platności
        public string DeleteAllQuery(long id_platnosci)
        {
            return "DELETE FROM powiazanie_czynnosc_faktura WHERE id_faktury=" + id_platnosci + ";";
        }
        //wczytanie listy łuśług
        public void Read(long id_faktury)
        {
            System.Data.DataTable dtUslugi;
            // The query runs before Clear, so if it throws, the current lines are kept.
            using (BD dtb = new BD(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, "<db-user>", "<db-password>"))
                dtUslugi = dtb.ExQueryDT("SELECT id_powiazania, id_czynnosci, id_faktury, wynagrodzenie_netto, ilosc, " +
                "id_stawki, procent_podatku, tytul_oplaty " +
                "FROM powiazanie_czynnosc_faktura WHERE id_faktury=" + id_faktury + " ORDER BY id_powiazania;");

            Clear();

            if (dtUslugi.Rows.Count > 0)
            {
                UslugaWPlatnosci usluga;
                //dla każdej czynności
                foreach (System.Data.DataRow dr in dtUslugi.Rows)
                {
                    usluga = new UslugaWPlatnosci();
                    usluga.idPowiazania = Convert.ToInt64(dr["id_powiazania"].ToString());
                    usluga.idCzynnosci = Convert.ToInt64(dr["id_czynnosci"].ToString());
                    usluga.idFaktury = Convert.ToInt64(dr["id_faktury"].ToString());
                    usluga.Netto = Convertions.DoubleMToR(dr["wynagrodzenie_netto"].ToString());
                    usluga.Ilosc = Convertions.DoubleMToR(dr["ilosc"].ToString());
                    // The price is derived from the stored net amount, e.g. 90 / 3 = 30, so Przelicz
                    // below gives the same net amount back, corrections below zero included.
                    if(usluga.Ilosc!=0) usluga.CenaJednostkowa = usluga.Netto / usluga.Ilosc;
                    usluga.idStawki = Convert.ToInt32(dr["id_stawki"].ToString());
                    usluga.ProcentPodatku = Convertions.DoubleMToR(dr["procent_podatku"].ToString());
                    usluga.Tytulem = dr["tytul_oplaty"].ToString();
                    //przeliczenie i dodanie do listy
                    usluga.Przelicz();
                    // The Przelicz call above replaces the loaded net with price × quantity. The
                    // price setter rounds to cents, so a stored 100 at quantity 3 becomes 33.33 ×
                    // 3 = 99.99. A quantity of 0 leaves the price at 0 and the net at 0. Add then
                    // numbers the lines in id_powiazania order.
                    this.Add(usluga);
                }
            }
        }

        /// <summary>
        /// Declared with new, so it runs only through a ListaUslugWPlatnosci reference; calls made
        /// through List&lt;UslugaWPlatnosci&gt; or AddRange skip the Lp numbering. Lp is Count + 1
        /// before insertion, giving 1, 2, 3 and so on.
        /// </summary>
        public new void Add(UslugaWPlatnosci item)
        {
            //ustawiamy w odpowiedniej kolejności lp
            item.Lp = Count + 1;
            //i dodajemy
            base.Add(item);
        }
        /// <summary>
        /// Also declared with new. After the removal every remaining line is renumbered from 1, so
        /// removing index 1 from Lp 1, 2, 3 leaves Lp 1, 2.
        /// </summary>
        public new void RemoveAt(int index)
        {
            base.RemoveAt(index);
            int i = 1;
            //przeliczamy lp
            foreach (UslugaWPlatnosci it in this)
            {
                it.Lp = i;
                i++;
            }
        }

        //ponowne przeliczenie listy
        public void Przelicz()
        {
            // Recomputes the net, VAT and gross of every line from its price, quantity and rate.
            // Call it after changing any of these.
            foreach (UslugaWPlatnosci usluga in this)
            {
                usluga.Przelicz();
            }
        }

        // Object interface
        public object Clone()
        {
            ListaUslugWPlatnosci elm = new ListaUslugWPlatnosci();
            foreach (UslugaWPlatnosci ln in this)
            {
                // Each line's Clone copies its fields, but the Grupa list object stays shared
                // between a line and its copy. Add numbers the copies' Lp in the same order.
                elm.Add((UslugaWPlatnosci)ln.Clone());
            }
            return elm;
        }
    }
}
