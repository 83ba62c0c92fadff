/*
 * Carries one activity row of the repertory between a DataRow and the column and value lists used
 * to write it. Create reads rows from different queries leniently through four small helpers,
 * while Kolumny and Wartosci give a write its column names and values in matching order.
 */
using System;
using System.Data;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Dane czynności repertorium (wiersz tabeli Czynnosc) w listach i wydrukach repertorium.
    /// </summary>
    public sealed class OperationData
    {
        public long IdCzynnosci { get; set; }
        public long IdUslugodawcy { get; set; }
        public long IdZastNot { get; set; }
        public string NumerRepertorium { get; set; } = "";
        public long RodzinaOplat { get; set; }
        public DateTime Data { get; set; }
        public DateTime ZnacznikCzasu { get; set; }
        public string Strony { get; set; } = "";
        public string Tresc { get; set; } = "";
        public string PotwierdzenieOdbioru { get; set; } = "";
        public string DaneFaktury { get; set; } = "";
        public string Uwagi { get; set; } = "";
        public string Autor { get; set; } = "";
        public string Komentarz { get; set; } = "";
        public string Status { get; set; } = "";
        public string Tytul { get; set; } = "";
        public long NumerAktu { get; set; }

        /// <summary>
        /// Kolumny wiersza tabeli Czynnosc w kolejności wartości z Wartosci().
        /// </summary>
        public static readonly string[] Kolumny = { "id_czynnosci", "id_uslugodawcy", "id_zast_not", "numer_repertorium", "rodzina_oplat", "data",
            "znacznik_czasu", "strony", "tresc", "potwierdzenie_odbioru", "dane_faktury", "uwagi", "autor", "komentarz", "status", "tytul", "numer_aktu" };

        /// <summary>
        /// Must stay in step with Kolumny: both hold 17 entries in the same order, and a value
        /// added or moved in only one of them lands in the wrong column.
        /// </summary>
        public object[] Wartosci()
        {
            return new object[] { IdCzynnosci, IdUslugodawcy, IdZastNot, NumerRepertorium, RodzinaOplat, Data, ZnacznikCzasu, Strony, Tresc,
                PotwierdzenieOdbioru, DaneFaktury, Uwagi, Autor, Komentarz, Status, Tytul, NumerAktu };
        }

        /// <summary>
        /// Kolumny, których zapytanie nie zwraca (np. id_zast_not w zestawieniach OS i ODKW),
        /// zostają puste.
        /// </summary>
        public static OperationData Create(DataRow dr)
        {
            OperationData d = new OperationData();
            d.IdCzynnosci = Liczba(dr, "id_czynnosci");
            d.IdUslugodawcy = Liczba(dr, "id_uslugodawcy");
            d.IdZastNot = Liczba(dr, "id_zast_not");
            d.NumerRepertorium = Tekst(dr, "numer_repertorium");
            d.RodzinaOplat = Liczba(dr, "rodzina_oplat");
            d.Data = Dzien(dr, "data");
            d.ZnacznikCzasu = Dzien(dr, "znacznik_czasu");
            d.Strony = Tekst(dr, "strony");
            d.Tresc = Tekst(dr, "tresc");
            d.PotwierdzenieOdbioru = Tekst(dr, "potwierdzenie_odbioru");
            d.DaneFaktury = Tekst(dr, "dane_faktury");
            d.Uwagi = Tekst(dr, "uwagi");
            d.Autor = Tekst(dr, "autor");
            d.Komentarz = Tekst(dr, "komentarz");
            d.Status = Tekst(dr, "status");
            d.Tytul = Tekst(dr, "tytul");
            d.NumerAktu = Liczba(dr, "numer_aktu");
            return d;
        }

        private static bool Jest(DataRow dr, string kolumna)
        {
            // A column counts only if the query returned it and its value is not DBNull; the three
            // helpers below start from this test.
            return dr.Table.Columns.Contains(kolumna) && dr[kolumna] != DBNull.Value;
        }

        private static long Liczba(DataRow dr, string kolumna)
        {
            // A missing column or NULL gives 0, but a value Convert.ToInt64 cannot convert, such
            // as non-numeric text, still throws.
            return Jest(dr, kolumna) ? Convert.ToInt64(dr[kolumna]) : 0;
        }

        private static string Tekst(DataRow dr, string kolumna)
        {
            return Jest(dr, kolumna) ? dr[kolumna].ToString() : "";
        }

        private static DateTime Dzien(DataRow dr, string kolumna)
        {
            // Only a value that already is a DateTime is taken; a missing column, NULL or a date
            // stored as text all give DateTime.MinValue.
            return Jest(dr, kolumna) && dr[kolumna] is DateTime ? (DateTime)dr[kolumna] : DateTime.MinValue;
        }

        public override string ToString()
        {
            // A missing or non-date data column shows as DateTime.MinValue in yyyy-MM-dd form, and
            // the three lines are split with a bare \n rather than Environment.NewLine.
            return "Numer repertorium: " + NumerRepertorium + ", data: " + Data.ToString("yyyy-MM-dd") + ", rodzina opłat: " + RodzinaOplat + ", status: " + Status +
                "\nTytuł: " + Tytul + "\nStrony: " + Strony;
        }
    }
}
