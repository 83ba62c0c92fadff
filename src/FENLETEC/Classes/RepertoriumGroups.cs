/*
 * Loads notarial register entries from the database and arranges them as a list of groups, one per
 * fee family, where each group holds its operations and each operation holds its fee rows. Every
 * public Create overload builds a join of operations and fees, filtered by today's status, a date,
 * a date range, a family or a family range. It then passes the resulting table to the private
 * Create(DataTable), which walks the rows in order and cuts them into groups and operations. The
 * overloads that take register numbers first look up family ids and then delegate to the family
 * overloads.
 */
using System;
using System.Data;
using System.Collections;
using MySql.Data.MySqlClient;
using FENLETEC.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Klasa reprezentujaca repertorium.
    /// </summary>
    public sealed class RepertoriumGroups : IEnumerable
    {
        /// <summary>
        /// Obiekt kolekcji przechowujący grupy czynności repertorium.
        /// </summary>
        private ArrayList groups;

        /// <summary>
        /// Indeksator grup czynności.
        /// </summary>
        public OperationGroupData this[int index]
        {
            get
            {
                // Reading checks the range itself and throws with the bad index in the message.
                // Writing relies on ArrayList's own range check, so the setter can replace a group
                // but never append one.
                if (index < 0 || index >= this.groups.Count)
                    throw new Exception("Brak elementu o indeksie " + index);
                // The cast holds because the list is private and only Add and the setter write to
                // it, and both take OperationGroupData.
                return (OperationGroupData)this.groups[index];
            }

            set
            {
                this.groups[index] = value;
            }
        }

        /// <summary>
        /// Liczba grup czynności w repertorium.
        /// </summary>
        public int Count
        {
            get
            {
                return this.groups.Count;
            }
        }

        /// <summary>
        /// Konstruktor domyślny.
        /// </summary>
        public RepertoriumGroups()
        {
            // Groups keep the order in which Add receives them, which for the Create overloads is
            // the row order of the query.
            this.groups = new ArrayList();
        }

        /// <summary>
        /// Metoda dodaje grupę czynności do kolekcji.
        /// </summary>
        /// <param name="group">grupa czynności</param>
        public void Add(OperationGroupData group)
        {
            // There is no null or duplicate check: the same group added twice appears twice in
            // enumeration, ToString and Delete.
            this.groups.Add(group);
        }

        /// <summary>
        /// Metoda zwraca tekstowa reprezentacje obiektu.
        /// </summary>
        /// <returns>obiekt typu string</returns>
        public override string ToString()
        {
            string s = "Grupy czynności: \n\n";

            // Each group's own listing is followed by one extra newline.
            foreach (OperationGroupData o in this.groups)
            {
                s += (o.ToString() + "\n");
            }

            return s;
        }

        /// <summary>
        /// Metoda tworzy obiekt typu IEnumerator.
        /// </summary>
        /// <returns>obiekt typu IEnumerator</returns>
        public IEnumerator GetEnumerator()
        {
            // Enumeration yields OperationGroupData objects in insertion order; callers cast them,
            // as the loops in this class do.
            return this.groups.GetEnumerator();
        }

        /// <summary>
        /// Metoda generuje tablicę zapytań usuwających obiekt z bazy danych.
        /// </summary>
        /// <returns>tablica zapytań</returns>
        public Queries Delete()
        {
            // With no groups, an empty Queries comes back.
            Queries qry = new Queries();

            foreach (OperationGroupData o in this.groups)
            {
                // Queries follow group order, and within a group the order that
                // OperationGroupData.Delete gives its operations. They are only collected here;
                // running them is left to the caller.
                qry.AddRange(o.Delete());
            }

            return qry;
        }

        // Create statics ------------------------------------------------------------------------

        /// <summary>
        /// Metoda tworzy repertorium dziesiejszych czynności w kolejności rosnącej.
        /// </summary>
        /// <returns>obiekt repertorium</returns>
        public static RepertoriumGroups CreateToday()
        {
            // The default is ascending: the lowest fee family comes first.
            return CreateToday(true);
        }

        /// <summary>
        /// Metoda tworzy repertorium dzisiejszych czynności.
        /// </summary>
        /// <param name="rosnaco">określa czy utworzyc repertorium w kolejności rosnącej czy malejącej</param>
        /// <returns>obiekt repertorium</returns>
        public static RepertoriumGroups CreateToday(bool rosnaco)
        {
            try
            {
                // Only operations still marked DZISIEJSZY are read, with no date filter. Each fee
                // of an operation comes back as its own row, with the operation's columns
                // repeated.
                string qry = "SELECT Czynnosc.id_czynnosci, " +
                                     "Czynnosc.id_uslugodawcy, " +
                                     "Czynnosc.id_zast_not, " +
                                     "numer_repertorium, " +
                                     "rodzina_oplat, " +
                                     "data, " +
                                     "znacznik_czasu, " +
                                     "strony, " +
                                     "tresc, " +
                                     "potwierdzenie_odbioru, " +
                                     "dane_faktury, " +
                                     "uwagi, " +
                                     "autor, " +
                                     "komentarz, " +
                                     "status, " +
                                     "tytul, " +
                                     "numer_aktu, " +
                                     "id_oplaty, " +
                                     "wartosc_przedmiotu, " +
                                     "grupa_podatkowa, " +
                                     "podatek_od_spadkow_i_darowizn, " +
                                     "stawka_podatku, " +
                                     "podatek_od_czynnosci_cywilnoprawnych, " +
                                     "oplata_skarbowa, " +
                                     "oplata_sadowa, " +
                                     "oplata_za_druk_ksiegi_wieczystej, " +
                                     "wynagrodzenie_notariusza, " +
                                     "podatek_vat, " +
                                     "wplaty_na_rachunki_dysponentow " +
                              "FROM Czynnosc INNER JOIN Oplata " +
                              "ON Czynnosc.id_czynnosci=Oplata.id_czynnosci " +
                              "WHERE status='DZISIEJSZY' " +
                              "ORDER BY Czynnosc.rodzina_oplat" + (rosnaco ? "" : " DESC") + ", Czynnosc.id_czynnosci";

                // Rows come family by family, so a copy added later joins its deed's group. DESC
                // applies only to the last ORDER BY column, so the family column takes its own.
                if (!rosnaco)
                    qry += " DESC";

                DataTable dt = BD.SExQueryDT(qry);

                // The table goes straight to the row grouping; an empty result gives an empty
                // collection with Count zero.
                return Create(dt);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Metoda tworzy obiekt reperuarium określonego dnia.
        /// </summary>
        /// <param name="data">data czynności</param>
        /// <returns>obiekt reperuarium</returns>
        public static RepertoriumGroups Create(DateTime data)
        {
            // Both DZISIEJSZY and ARCHIWUM operations of that date are included. The date is sent
            // in the format produced by Convertions.DateRToM, matching how the data column is
            // compared.
            try
            {
                // Rows come ordered by family, operation and then fee, which the row grouping in
                // Create(DataTable) relies on.
                DataTable dt = BD.SExQueryDT("SELECT Czynnosc.id_czynnosci, " +
                                                     "Czynnosc.id_uslugodawcy, " +
                                                     "Czynnosc.id_zast_not, " +
                                                     "numer_repertorium, " +
                                                     "rodzina_oplat, " +
                                                     "data, " +
                                                     "znacznik_czasu, " +
                                                     "strony, " +
                                                     "tresc, " +
                                                     "potwierdzenie_odbioru, " +
                                                     "dane_faktury, " +
                                                     "uwagi, " +
                                                     "autor, " +
                                                     "komentarz, " +
                                                     "status, " +
                                                     "tytul, " +
                                                     "numer_aktu, " +
                                                     "id_oplaty, " +
                                                     "wartosc_przedmiotu, " +
                                                     "grupa_podatkowa, " +
                                                     "podatek_od_spadkow_i_darowizn, " +
                                                     "stawka_podatku, " +
                                                     "podatek_od_czynnosci_cywilnoprawnych, " +
                                                     "oplata_skarbowa, " +
                                                     "oplata_sadowa, " +
                                                     "oplata_za_druk_ksiegi_wieczystej, " +
                                                     "wynagrodzenie_notariusza, " +
                                                     "podatek_vat, " +
                                                     "wplaty_na_rachunki_dysponentow " +
                                              "FROM Czynnosc INNER JOIN Oplata " +
                                              "ON Czynnosc.id_czynnosci=Oplata.id_czynnosci " +
                                              "WHERE data='" + Convertions.DateRToM(data) + "' AND (status='DZISIEJSZY' OR status='ARCHIWUM') " +
                                              "ORDER BY Czynnosc.rodzina_oplat, Czynnosc.id_czynnosci, Oplata.id_oplaty");

                return Create(dt);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Metoda tworzy obiekt reperuarium czynności z zakresu dat.
        /// </summary>
        /// <param name="start">data poczatkowa</param>
        /// <param name="end">data koncowa</param>
        /// <returns>obiekt reperuarium</returns>
        public static RepertoriumGroups Create(DateTime start, DateTime end)
        {
            // Both date bounds are inclusive, so start equal to end selects the same operations as
            // Create(DateTime) for that day, with the extra prefix and date sort keys. An end
            // before the start matches nothing and gives an empty collection.
            try
            {
                // The prefix is the part of the register number before the first '-', or before
                // '/' when there is no '-', left-padded with zeros to 15 characters. This makes
                // the text sort follow the numbers: "7/..." becomes "000000000000007" and sorts
                // before "000000000000012". Rows come family by family and, within a family,
                // operation by operation, which the row grouping in Create(DataTable) relies on;
                // equal numbers of different years would otherwise split the families.
                DataTable dt = BD.SExQueryDT("SELECT Czynnosc.id_czynnosci, " +
                                                    "LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, " +
                                                     "Czynnosc.id_uslugodawcy, " +
                                                     "Czynnosc.id_zast_not, " +
                                                     "numer_repertorium, " +
                                                     "rodzina_oplat, " +
                                                     "data, " +
                                                     "znacznik_czasu, " +
                                                     "strony, " +
                                                     "tresc, " +
                                                     "potwierdzenie_odbioru, " +
                                                     "dane_faktury, " +
                                                     "uwagi, " +
                                                     "autor, " +
                                                     "komentarz, " +
                                                     "status, " +
                                                     "tytul, " +
                                                     "numer_aktu, " +
                                                     "id_oplaty, " +
                                                     "wartosc_przedmiotu, " +
                                                     "grupa_podatkowa, " +
                                                     "podatek_od_spadkow_i_darowizn, " +
                                                     "stawka_podatku, " +
                                                     "podatek_od_czynnosci_cywilnoprawnych, " +
                                                     "oplata_skarbowa, " +
                                                     "oplata_sadowa, " +
                                                     "oplata_za_druk_ksiegi_wieczystej, " +
                                                     "wynagrodzenie_notariusza, " +
                                                     "podatek_vat, " +
                                                     "wplaty_na_rachunki_dysponentow " +
                                              "FROM Czynnosc INNER JOIN Oplata " +
                                              "ON Czynnosc.id_czynnosci=Oplata.id_czynnosci " +
                                              "WHERE data>='" + Convertions.DateRToM(start) + "' AND data<='" + Convertions.DateRToM(end) + "' AND (status='DZISIEJSZY' OR status='ARCHIWUM') " +
                                              "ORDER BY Czynnosc.rodzina_oplat, prefix, Czynnosc.data, Czynnosc.id_czynnosci, Oplata.id_oplaty");

                return Create(dt);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Metoda pobiera akt określony numerem repertorium i tworzy dla niego obiekt Repertorium.
        /// </summary>
        /// <param name="number">numer aktu</param>
        /// <returns>obiekt gromadzący czynności danego aktu</returns>
        public static RepertoriumGroups Create(string number)
        {
            try
            {
                // The register number is escaped before it is placed inside the quoted literal, so
                // an apostrophe in it stays part of the value.
                DataTable rcz = BD.SExQueryDT("SELECT rodzina_oplat FROM Czynnosc WHERE numer_repertorium='" + Escape(number) + "'");

                if (rcz.Rows.Count > 0)
                {
                    // When several operations share the number, the first returned row decides the
                    // family.
                    long rodzina = Convert.ToInt64(rcz.Rows[0]["rodzina_oplat"].ToString());
                    // The whole family is loaded, so the result holds every operation of that
                    // family, not only the one carrying the given number.
                    return Create(rodzina);
                }
                else
                {
                    // This throw is caught by the catch below and rethrown, so the caller receives
                    // this message.
                    throw new Exception("Brak czynności repertorium o numerze - " + number);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Metoda pobiera akty od danego numeru repertorium do zadanego i tworzy dla nich obiekt Repertorium.
        /// </summary>
        /// <param name="start">numer aktu poczatkowy</param>
        /// <param name="end">numer aktu koncowy</param>
        /// <returns>obiekt gromadzący czynności danego aktu</returns>
        public static RepertoriumGroups Create(string start, string end)
        {
            try
            {
                // Both lookups go to the database in one call. The code reads table 0 as the start
                // lookup and table 1 as the end lookup, so the order of the two Add calls matters.
                Queries rcz_qry = new Queries();
                rcz_qry.Add("SELECT rodzina_oplat FROM Czynnosc WHERE numer_repertorium='" + Escape(start) + "'");
                rcz_qry.Add("SELECT rodzina_oplat FROM Czynnosc WHERE numer_repertorium='" + Escape(end) + "'");
                DataTable[] rcz = BD.SExQueryDTs(rcz_qry);

                // Both numbers must exist; if either lookup is empty, the call fails instead of
                // loading an open-ended range.
                if (rcz[0].Rows.Count > 0 && rcz[1].Rows.Count > 0)
                {
                    long rodziny_start = Convert.ToInt64(rcz[0].Rows[0]["rodzina_oplat"].ToString());
                    long rodziny_end = Convert.ToInt64(rcz[1].Rows[0]["rodzina_oplat"].ToString());

                    // The range is by family id, not by register number. If start lies in family
                    // 40 and end in family 43, families 40, 41, 42 and 43 are loaded; if the end's
                    // family is lower than the start's, nothing matches and an empty collection
                    // comes back.
                    return Create(rodziny_start, rodziny_end);
                }
                else
                {
                    throw new Exception("Brak czynności repertorium o numerze - " + start + ", lub numerze - " + end);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Metoda tworzy obiekt repertorium czynności aktu określonego rodziną opłat.
        /// </summary>
        /// <param name="id">numer rodziny</param>
        /// <returns>obiekt repertoriumu</returns>
        public static RepertoriumGroups Create(long id)
        {
            try
            {
                // Uses the same columns and sort as the date-range query, with a single-family
                // filter in place of the date filter. A family whose operations have neither
                // status gives an empty collection rather than an error.
                DataTable dt = BD.SExQueryDT("SELECT Czynnosc.id_czynnosci, " +
                                                     "LPAD(if(locate('-',Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, " +
                                                     "Czynnosc.id_uslugodawcy, " +
                                                     "Czynnosc.id_zast_not, " +
                                                     "numer_repertorium, " +
                                                     "rodzina_oplat, " +
                                                     "data, " +
                                                     "znacznik_czasu, " +
                                                     "strony, " +
                                                     "tresc, " +
                                                     "potwierdzenie_odbioru, " +
                                                     "dane_faktury, " +
                                                     "uwagi, " +
                                                     "autor, " +
                                                     "komentarz, " +
                                                     "status, " +
                                                     "tytul, " +
                                                     "numer_aktu, " +
                                                     "id_oplaty, " +
                                                     "wartosc_przedmiotu, " +
                                                     "grupa_podatkowa, " +
                                                     "podatek_od_spadkow_i_darowizn, " +
                                                     "stawka_podatku, " +
                                                     "podatek_od_czynnosci_cywilnoprawnych, " +
                                                     "oplata_skarbowa, " +
                                                     "oplata_sadowa, " +
                                                     "oplata_za_druk_ksiegi_wieczystej, " +
                                                     "wynagrodzenie_notariusza, " +
                                                     "podatek_vat, " +
                                                     "wplaty_na_rachunki_dysponentow " +
                                              "FROM Czynnosc INNER JOIN Oplata " +
                                              "ON Czynnosc.id_czynnosci=Oplata.id_czynnosci " +
                                              "WHERE Czynnosc.rodzina_oplat='" + id.ToString() + "' AND (status='DZISIEJSZY' OR status='ARCHIWUM') " +
                                              "ORDER BY Czynnosc.rodzina_oplat, prefix, Czynnosc.data, Czynnosc.id_czynnosci, Oplata.id_oplaty");

                return Create(dt);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Metoda tworzy obiekt reperuarium czynności z zakresu aktów.
        /// </summary>
        /// <param name="start">akt poczatkowy</param>
        /// <param name="end">akt koncowy</param>
        /// <returns>obiekt reperuarium</returns>
        public static RepertoriumGroups Create(long start, long end)
        {
            try
            {
                // Both family bounds are inclusive. Because the family id is the first sort key,
                // all rows of one family arrive together, which the row grouping requires.
                DataTable dt = BD.SExQueryDT("SELECT Czynnosc.id_czynnosci, " +
                                                    "LPAD(if(locate('-',Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, " +
                                                     "Czynnosc.id_uslugodawcy, " +
                                                     "Czynnosc.id_zast_not, " +
                                                     "numer_repertorium, " +
                                                     "rodzina_oplat, " +
                                                     "data, " +
                                                     "znacznik_czasu, " +
                                                     "strony, " +
                                                     "tresc, " +
                                                     "potwierdzenie_odbioru, " +
                                                     "dane_faktury, " +
                                                     "uwagi, " +
                                                     "autor, " +
                                                     "komentarz, " +
                                                     "status, " +
                                                     "tytul, " +
                                                     "numer_aktu, " +
                                                     "id_oplaty, " +
                                                     "wartosc_przedmiotu, " +
                                                     "grupa_podatkowa, " +
                                                     "podatek_od_spadkow_i_darowizn, " +
                                                     "stawka_podatku, " +
                                                     "podatek_od_czynnosci_cywilnoprawnych, " +
                                                     "oplata_skarbowa, " +
                                                     "oplata_sadowa, " +
                                                     "oplata_za_druk_ksiegi_wieczystej, " +
                                                     "wynagrodzenie_notariusza, " +
                                                     "podatek_vat, " +
                                                     "wplaty_na_rachunki_dysponentow " +
                                              "FROM Czynnosc INNER JOIN Oplata " +
                                              "ON Czynnosc.id_czynnosci=Oplata.id_czynnosci " +
                                              "WHERE Czynnosc.rodzina_oplat>='" + start.ToString() + "' AND Czynnosc.rodzina_oplat<='" + end.ToString() + "' AND (status='DZISIEJSZY' OR status='ARCHIWUM') " +
                                              "ORDER BY Czynnosc.rodzina_oplat, prefix, Czynnosc.data, Czynnosc.id_czynnosci, Oplata.id_oplaty");

                return Create(dt);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        // Helping functions ----------------------------------------------------------

        /// <summary>
        /// Metoda zabezpiecza wartość tekstową przed wklejeniem do zapytania.
        /// </summary>
        /// <param name="value">wartość</param>
        /// <returns>wartość z zabezpieczonymi znakami specjalnymi</returns>
        private static string Escape(string value)
        {
            // Null stays null; otherwise quotes and backslashes are escaped for use inside a MySQL
            // string literal.
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Metoda zwraca obiekt repertorium.
        /// </summary>
        /// <param name="dt">tabela danych</param>
        /// <returns>obiekt repertoriumu</returns>
        private static RepertoriumGroups Create(DataTable dt)
        {
            try
            {
                // One pass over the rows, which must arrive grouped by family and, within a
                // family, by operation.
                RepertoriumGroups rep = new RepertoriumGroups();

                //-- Zmienne
                OperationGroupData group = null;      // Bieżaca grupa
                // group and operation are the objects still being filled; each is attached to its
                // parent only when a later row starts something new, or after the loop.
                RepertoriumOperationData operation = null;    // Bieżaca czynnosc

                // Zero means no row has been seen yet, so the first row always opens a new family.
                long rodzina = 0;     // Bieżacy id rodziny
                long czynnosc = 0;    // Bieżacy id czynnosci

                long x_rodzina;        // Rodzina id analizowanego rzędu
                long x_czynnosci;      // Czynnosci id analizowanego rzędu

                /**** Analiza wyników zapytania ***/

                foreach (DataRow dr in dt.Rows)
                {
                    // The grouping reads only the family and operation ids; the prefix column only
                    // affects the sort. Convert.ToInt64 on the text throws for a NULL or
                    // non-numeric id, which stops the whole load.
                    x_rodzina = Convert.ToInt64(dr["rodzina_oplat"].ToString());      // id rodziny analizowanego rzędu
                    x_czynnosci = Convert.ToInt64(dr["id_czynnosci"].ToString());     // id czynnosci analizowanego rzędu

                    // A family change flushes the pending operation into its group and the group
                    // into the result, then opens new ones. A family id of 0 counts as a change on
                    // every row, so each such row becomes its own group.
                    if (rodzina == 0 || rodzina != x_rodzina)                                 // Nowa rodzina oplat
                    {
                        // This is false only on the first row, when nothing is pending yet.
                        if (operation != null && group != null)
                        {
                            group.Add(operation);
                            rep.Add(group);
                        }

                        operation = new RepertoriumOperationData();
                        group = new OperationGroupData(x_rodzina);

                        // The operation's fields come from the first row seen for it; later rows
                        // of the same operation only add fees.
                        operation.Data = OperationData.Create(dr);

                        rodzina = x_rodzina;
                        // Recording the operation id here keeps the else branch from treating the
                        // next row of this same operation as a new one.
                        czynnosc = x_czynnosci;
                    }
                    else
                    {
                        // Same family but a different operation id: the finished operation joins
                        // the current group and a new one starts. Ids are compared only with the
                        // previous row, so an operation whose rows are not adjacent would be split
                        // into two objects; the ORDER BY clauses prevent this.
                        if (czynnosc == 0 || czynnosc != x_czynnosci)                        // Nowa czynnosc
                        {
                            group.Add(operation);
                            operation = new RepertoriumOperationData();
                            operation.Data = OperationData.Create(dr);

                            czynnosc = x_czynnosci;
                        }
                    }

                    // Each row, whichever branch ran, adds exactly one fee to the current
                    // operation. Trace: rows (family 5, op 10, fee 1), (5, 10, 2), (5, 11, 3), (6,
                    // 12, 4) give family 5, with op 10 holding fees 1 and 2 and op 11 holding fee
                    // 3, then family 6, with op 12 holding fee 4.
                    operation.Prices.Add(PriceData.Create(dr));
                }

                // The last group is still pending when the rows run out, and without this flush it
                // would be lost. An empty table skips both the loop and this block, giving an
                // empty collection.
                if (operation != null && group != null)
                {
                    group.Add(operation);
                    rep.Add(group);
                }

                // Groups appear in the order their first rows arrived, so the query's ORDER BY
                // decides the order of the register.
                return rep;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
