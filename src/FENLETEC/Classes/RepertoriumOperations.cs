/*
 * Builds collections of RepertoriumOperationData from SQL text over the Czynnosc and Oplata
 * tables, and holds them in an ArrayList that can be read by position, searched by repertorium
 * number, enumerated and trimmed. Each public static factory composes a SELECT for one selection
 * rule, such as status, month, date range, id range, repertorium number, value threshold or a
 * do_zestawienia flag. It hands that text to BD and passes the returned DataTable to the private
 * Create(DataTable), which folds consecutive joined rows into one entry per id_czynnosci, with one
 * PriceData per row. The factories that take repertorium numbers first look up ids and then call
 * the id-based factories. CreateUG and the summed branch of CreateGIIFOperations create, fill and
 * drop helper tables around their final SELECT.
 */
using System;
using System.Collections;
using FENLETEC.DataBase;
using System.Data;
using FENLETEC.DB;
using MySql.Data.MySqlClient;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Entries keep insertion order and duplicates are allowed, because Add does not check for an
    /// existing entry.
    /// </summary>
    public sealed class RepertoriumOperations : IEnumerable
    {
        /// <summary>
        /// The casts in the indexers and the foreach loops depend on only RepertoriumOperationData
        /// being stored here. The typed Add and the typed indexer setter are the only ways in.
        /// </summary>
        private ArrayList operations;
        /// <summary>
        /// The getter checks the range itself and throws a plain Exception that names the index.
        /// For example, index 3 in a list of 3 fails. The setter has no such check, so an
        /// out-of-range index there surfaces as ArrayList's own ArgumentOutOfRangeException.
        /// </summary>
        public RepertoriumOperationData this[int index]
        {
            get
            {
                if (index < 0 || index >= operations.Count)
                    throw new Exception("Brak elementu o indeksie " + index);
                return (RepertoriumOperationData)operations[index];
            }
            set { operations[index] = value; }
        }
        /// <summary>
        /// This is a linear search using ordinal string equality on Data.NumerRepertorium. The
        /// first match wins, so when numbers are duplicated the later entries cannot be reached
        /// through this indexer. When nothing matches it throws, and it never returns null. A null
        /// entry added through Add would raise a NullReferenceException at d.Data.
        /// </summary>
        public RepertoriumOperationData this[string numer]
        {
            get
            {
                foreach (RepertoriumOperationData d in operations)
                {
                    if (d.Data.NumerRepertorium == numer) return d;
                }
                throw new Exception("Brak czynności o numerze repertorium " + numer);
            }
        }
        public int Count
        {
            get { return operations.Count; }
        }
        public RepertoriumOperations()
        {
            operations = new ArrayList();
        }
        /// <summary>
        /// This hands out the ArrayList enumerator directly, so adding or removing entries during a
        /// foreach over this collection makes the next MoveNext throw InvalidOperationException.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return operations.GetEnumerator();
        }
        public void Add(RepertoriumOperationData operation)
        {
            operations.Add(operation);
        }
        /// <summary>
        /// ArrayList.Remove drops only the first element that equals the argument. If nothing
        /// matches, it does nothing.
        /// </summary>
        public void Remove(RepertoriumOperationData operation)
        {
            operations.Remove(operation);
        }
        /// <summary>
        /// Each entry's text is followed by a blank line. An empty collection yields only the
        /// heading line.
        /// </summary>
        public override string ToString()
        {
            string txt = "Czynności repertorium:\n";
            foreach (RepertoriumOperationData d in operations)
            {
                txt += d.ToString() + "\n\n";
            }
            return txt;
        }
        /// <summary>
        /// The Queries returned by each entry's Delete are gathered in list order into one Queries
        /// object. The entries stay in this collection, and the caller decides what happens with
        /// the result, as CreateWaiting does when it hands them to BD.SExNonQuery.
        /// </summary>
        public Queries Delete()
        {
            Queries qs = new Queries();
            foreach (RepertoriumOperationData d in operations)
            {
                qs.AddRange(d.Delete());
            }
            return qs;
        }
        /// <summary>
        /// A null value passes through unchanged. Concatenated between quotes, null becomes empty
        /// text, so the SQL receives ''. Any other value goes through MySqlHelper.EscapeString,
        /// which escapes quote and backslash characters so the value can sit inside single quotes.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }
        /// <summary>
        /// Returns the entries whose status is 'OCZEKUJACY', with the highest id_czynnosci first.
        /// When the CzyscOczekujace setting is on, entries whose ZnacznikCzasu is more than
        /// CzyscOczekujaceDni days old are removed from the result. Their Delete queries are sent
        /// in one batch.
        /// </summary>
        public static RepertoriumOperations CreateWaiting()
        {
            try
            {
                // This SELECT has no prefix column. Ordering by id_czynnosci keeps all joined rows
                // of one id adjacent, which Create(DataTable) needs for grouping.
                DataTable dt = BD.SExQueryDT(
                    "SELECT Czynnosc.id_czynnosci, Czynnosc.id_uslugodawcy, id_zast_not, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE status='OCZEKUJACY' ORDER BY Czynnosc.id_czynnosci DESC"
                );
                // When the setting is off, control goes straight to the conversion at the end of
                // the try.
                if (Classes.Configuration.RepertoriumConfiguration.Repertorium.CzyscOczekujace)
                {
                    RepertoriumOperations rOpers = RepertoriumOperations.Create(dt);
                    // An empty result skips the cleanup and falls through to a second conversion
                    // of the same table, which again yields an empty collection.
                    if (rOpers != null && rOpers.Count > 0)
                    {
                        Queries qs = new Queries();
                        for (int i = 0; i < rOpers.Count; i++)
                        {
                            // An entry expires once its stamp plus CzyscOczekujaceDni days lies
                            // before the current local time. With the setting at 30, an entry
                            // stamped 31 days ago has its limit one day in the past and is
                            // removed. One stamped 29 days ago stays. Comparing Ticks orders the
                            // values the same way as comparing the DateTime values.
                            if (rOpers[i].Data.ZnacznikCzasu.AddDays(
                                Classes.Configuration.RepertoriumConfiguration.Repertorium.CzyscOczekujaceDni).Ticks
                                < DateTime.Now.Ticks)
                            {
                                qs.AddRange(rOpers[i].Delete());
                                // Removing the current element shifts the later ones down one
                                // slot. The i-- makes the loop test the same index again, so the
                                // following entry is not skipped.
                                rOpers.Remove(rOpers[i]);
                                i--;
                            }
                        }
                        // The collected deletes are sent in one call after the loop. The in-memory
                        // removals have already happened, so if this call throws, the exception
                        // propagates and the trimmed collection is never returned.
                        BD.SExNonQuery(qs);
                        return rOpers;
                    }
                }
                return RepertoriumOperations.Create(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Selects entries with status DZISIEJSZY or ARCHIWUM whose data falls in the month and
        /// year of month and whose do_zestawienia_sd is 'Y'. Setting bForAll to true drops the
        /// id_uslugodawcy filter, and an idKlienta of zero or less drops the id_klienta_do_sd
        /// filter. Only Month and Year are read from month.
        /// </summary>
        public static RepertoriumOperations CreateSD(DateTime month,
            long idUslugodawcy, long idKlienta, bool bForAll)
        {
            try
            {
                // prefix is the part of numer_repertorium before the first '-' if there is one,
                // otherwise before the first '/'. It is left-padded with '0' to 15 characters so
                // that text sorting follows numeric order. For example, '45-1/7' yields thirteen
                // zeros then 45, which sorts before twelve zeros then 123 from '123/7'. With
                // neither separator, the substring length is -1, which gives empty text and a
                // prefix of fifteen zeros.
                string query = "SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc.id_uslugodawcy, id_zast_not, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') ";
                if (!bForAll)
                    query += "AND id_uslugodawcy='" + idUslugodawcy.ToString() + "' ";
                if (idKlienta > 0)
                    query += "AND id_klienta_do_sd='" + idKlienta.ToString() + "' ";
                // A month value for any day of the fifth month of year Y matches rows dated from
                // the first to the last day of that month in Y. Ordering by prefix and then data
                // is what Create(DataTable) relies on to find each id's rows next to each other.
                query += "AND MONTH(data)='" + month.Month.ToString() + "' AND YEAR(data)='" + month.Year.ToString() + "' AND do_zestawienia_sd='Y' ORDER BY prefix, Czynnosc.data";
                DataTable dt = BD.SExQueryDT(query);
                return RepertoriumOperations.Create(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This is the same selection as CreateSD, but it uses the do_zestawienia_pcc flag and the
        /// optional id_klienta_do_pcc filter.
        /// </summary>
        public static RepertoriumOperations CreatePCC(DateTime month,
            long idUslugodawcy, long idKlienta, bool bForAll)
        {
            try
            {
                string query = "SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc.id_uslugodawcy, id_zast_not, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') ";
                if (!bForAll)
                    query += "AND id_uslugodawcy='" + idUslugodawcy.ToString() + "' ";
                if (idKlienta > 0)
                    query += "AND id_klienta_do_pcc='" + idKlienta.ToString() + "' ";
                query += "AND MONTH(data)='" + month.Month.ToString() + "' AND YEAR(data)='" + month.Year.ToString() + "' AND do_zestawienia_pcc='Y' ORDER BY prefix, Czynnosc.data";
                DataTable dt = BD.SExQueryDT(query);
                return RepertoriumOperations.Create(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Combines the SD and PCC selections. An entry is listed if either flag is 'Y'. There is
        /// no client filter here, only the optional id_uslugodawcy filter.
        /// </summary>
        public static RepertoriumOperations CreateSDPCC(DateTime month,
            long idUslugodawcy, bool bForAll)
        {
            try
            {
                string query = "SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc.id_uslugodawcy, id_zast_not, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') ";
                if (!bForAll)
                    query += "AND id_uslugodawcy='" + idUslugodawcy.ToString() + "' ";
                query += "AND MONTH(data)='" + month.Month.ToString() + "' AND YEAR(data)='" + month.Year.ToString() + "' AND (do_zestawienia_sd='Y' OR do_zestawienia_pcc='Y') ORDER BY prefix, Czynnosc.data";
                DataTable dt = BD.SExQueryDT(query);
                return RepertoriumOperations.Create(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Selects entries with do_zestawienia_ug = 'Y' for the month. When WylaczJakWyzejWUG is on
        /// and rows were found, every row is copied into the helper table Czynnosc2. Rows whose
        /// strony contain 'jak wyżej' get substituted text. The copies are then read back joined to
        /// Oplata, and Czynnosc2 is dropped before the result is converted.
        /// </summary>
        public static RepertoriumOperations CreateUG(DateTime month,
            long idUslugodawcy, bool bForAll)
        {
            try
            {
                // The configuration object is read once so that both the flag test and later steps
                // see the same instance.
                Classes.Configuration.Repertorium.Repertorium conf = Classes.Configuration.RepertoriumConfiguration.Repertorium;
                string query = "SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc.id_uslugodawcy, id_zast_not, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') ";
                if (!bForAll)
                    query += "AND id_uslugodawcy='" + idUslugodawcy.ToString() + "' ";
                query += "AND MONTH(data)='" + month.Month.ToString() + "' AND YEAR(data)='" + month.Year.ToString() + "' AND do_zestawienia_ug='Y' ORDER BY prefix, Czynnosc.data";
                DataTable dt = BD.SExQueryDT(query);

                // The rewrite runs only when the flag is set and there is at least one row.
                // Otherwise the table from the first SELECT is converted as read.
                if (conf.Zestawienia.WylaczJakWyzejWUG && dt.Rows.Count > 0)
                    {

                        // CREATE TABLE IF NOT EXISTS followed by DELETE lets this step start from
                        // an empty Czynnosc2 even when an earlier call threw before reaching the
                        // DROP at the end.
                        BD.SExNonQuery("CREATE TABLE IF NOT EXISTS Czynnosc2 " +
                                   "(id_oplaty BIGINT(20) NOT NULL," +
                                   "id_czynnosci BIGINT NOT NULL, " +
                                   "id_uslugodawcy BIGINT NOT NULL DEFAULT '0', " +
                                   "numer_repertorium VARCHAR(20) NOT NULL, " +
                                   "rodzina_oplat BIGINT NOT NULL, " +
                                   "data DATE NOT NULL, " +
                                   "znacznik_czasu DATETIME NOT NULL, " +
                                   "strony TEXT, tresc TEXT, " +
                                   "potwierdzenie_odbioru TEXT, " +
                                   "dane_faktury VARCHAR(200), " +
                                   "uwagi TEXT, " +
                                   "autor VARCHAR (100), " +
                                   "komentarz TEXT, " +
                                   "status VARCHAR (10), " +
                                   "tytul TEXT, " +
                                   "numer_aktu BIGINT, " +
                                   "UNIQUE (id_oplaty))");

                        BD.SExNonQuery("DELETE FROM Czynnosc2");


                        // Seeding from the first row means that a 'jak wyżej' row with no linked
                        // parent still gets a value. Afterwards the variable carries the last
                        // value set. For example, take rows A with 'X', then B with 'jak wyżej'
                        // and no link, then C with 'jak wyżej' linked to a parent with 'P', then D
                        // with 'jak wyżej' and no link. B gets 'X', C gets 'P' and D gets 'P'.
                        string znalezione_strony = dt.Rows[0]["strony"].ToString();

                        for (int i = 0; i < dt.Rows.Count; i++ )
                        {

                            // The test is a case-sensitive search for the phrase anywhere in
                            // strony. A row without the phrase keeps its own text and becomes the
                            // value later rows fall back on.
                            if(dt.Rows[i]["strony"].ToString().IndexOf("jak wyżej") == -1)
                            {
                                znalezione_strony = dt.Rows[i]["strony"].ToString();
                            }
                            else
                            {
                                // This takes the first powiazanie_czynnosc_wypis row whose
                                // id_wypisu is this entry's id_czynnosci. Its id_czynnosci is then
                                // used to read that Czynnosc row's strony. Each 'jak wyżej' row
                                // costs up to two extra queries, and rows of the same entry, one
                                // per Oplata row, repeat the lookup.
                                DataTable parent_lookup = BD.SExQueryDT("SELECT * FROM powiazanie_czynnosc_wypis WHERE id_wypisu= " + dt.Rows[i]["id_czynnosci"].ToString());
                                if (parent_lookup.Rows.Count > 0)
                                {
                                    // parent_lookup is reused for the second query, and only its
                                    // first row is read.
                                    parent_lookup = BD.SExQueryDT("SELECT * FROM Czynnosc WHERE id_czynnosci = " + parent_lookup.Rows[0]["id_czynnosci"].ToString());
                                    if (parent_lookup.Rows.Count > 0)
                                    {
                                        znalezione_strony = parent_lookup.Rows[0]["strony"].ToString();
                                    }
                                }
                            }

                            // The table has UNIQUE(id_oplaty), so each fee row is inserted once.
                            // Convert.ToInt32 throws on an empty value or on an id above
                            // Int32.MaxValue. The date fields are inserted in the SQL form.
                            BD.SExNonQuery("INSERT INTO Czynnosc2 (" +
                            "id_oplaty, id_czynnosci, id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu) " +
                            "VALUES(" + Convert.ToInt32(dt.Rows[i]["id_oplaty"].ToString()) + ", " +
                                        Convert.ToInt32(dt.Rows[i]["id_czynnosci"].ToString()) + ", " +
                                        Convert.ToInt32(dt.Rows[i]["id_uslugodawcy"].ToString()) + ", '" +
                                        EscapeSql(dt.Rows[i]["numer_repertorium"].ToString()) + "', " +
                                        Convert.ToInt32(dt.Rows[i]["rodzina_oplat"].ToString()) + ", '" +
                                        Convertions.DateRToM((DateTime)dt.Rows[i]["data"]) + "', '" +
                                        ((DateTime)dt.Rows[i]["znacznik_czasu"]).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)  + "', '" +
                                        EscapeSql(znalezione_strony) + "', '" +
                                        EscapeSql(dt.Rows[i]["tresc"].ToString()) + "', '" +
                                        EscapeSql(dt.Rows[i]["potwierdzenie_odbioru"].ToString()) + "', '" +
                                        EscapeSql(dt.Rows[i]["dane_faktury"].ToString()) + "', '" +
                                        EscapeSql(dt.Rows[i]["uwagi"].ToString()) + "', '" +
                                        EscapeSql(dt.Rows[i]["autor"].ToString()) + "', '" +
                                        EscapeSql(dt.Rows[i]["komentarz"].ToString()) + "', '" +
                                        EscapeSql(dt.Rows[i]["status"].ToString()) + "', '" +
                                        EscapeSql(dt.Rows[i]["tytul"].ToString()) + "', " +
                                        Convert.ToInt32(dt.Rows[i]["numer_aktu"].ToString()) +


                            ")");

                        }


                        // Reads the copies back joined to Oplata on id_oplaty rather than
                        // id_czynnosci, so each copied row meets only the Oplata rows with its own
                        // id_oplaty. There is no id_uslugodawcy filter here, because only rows
                        // already filtered into dt were copied. This SELECT has no id_zast_not
                        // column.
                        query = "SELECT Czynnosc2.id_czynnosci, LPAD(if(locate('-', Czynnosc2.numer_repertorium) > 0, substring(Czynnosc2.numer_repertorium, 1, locate('-',Czynnosc2.numer_repertorium) - 1), substring(Czynnosc2.numer_repertorium, 1, locate('/',Czynnosc2.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc2.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc2.status, tytul, numer_aktu, Oplata.id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc2 INNER JOIN Oplata ON Czynnosc2.id_oplaty=Oplata.id_oplaty WHERE (Czynnosc2.status='DZISIEJSZY' OR Czynnosc2.status='ARCHIWUM') " + "AND MONTH(data)='" + month.Month.ToString() + "' AND YEAR(data)='" + month.Year.ToString() + "' AND do_zestawienia_ug='Y' ORDER BY prefix, Czynnosc2.data";




                        dt = BD.SExQueryDT(query);


                        // The helper table is dropped after the read and before conversion, so it
                        // is gone before the next call rebuilds it.
                        BD.SExNonQuery("drop table Czynnosc2");

                        return RepertoriumOperations.Create(dt);
                    }

                // This is reached when the flag is off or the first SELECT returned no rows.
                return RepertoriumOperations.Create(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This is the same selection as CreateSD, but it uses the do_zestawienia_os flag and the
        /// optional id_klienta_do_os filter. Unlike CreateSD, its SELECT list has no id_zast_not
        /// column.
        /// </summary>
        public static RepertoriumOperations CreateOS(DateTime month,
            long idUslugodawcy, long idKlienta, bool bForAll)
        {
            try
            {
                string query = "SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') ";
                if (!bForAll)
                    query += "AND id_uslugodawcy='" + idUslugodawcy.ToString() + "' ";
                if (idKlienta > 0)
                    query += "AND id_klienta_do_os='" + idKlienta.ToString() + "' ";
                query += "AND MONTH(data)='" + month.Month.ToString() + "' AND YEAR(data)='" + month.Year.ToString() + "' AND do_zestawienia_os='Y' ORDER BY prefix, Czynnosc.data";
                DataTable dt = BD.SExQueryDT(query);
                return RepertoriumOperations.Create(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This is the same selection as CreateOS, but it uses the do_zestawienia_odkw flag and the
        /// optional id_klienta_do_odkw filter. It also has no id_zast_not column.
        /// </summary>
        public static RepertoriumOperations CreateODKW(DateTime month,
            long idUslugodawcy, long idKlienta, bool bForAll)
        {
            try
            {
                string query = "SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc.id_uslugodawcy, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') ";
                if (!bForAll)
                    query += "AND id_uslugodawcy='" + idUslugodawcy.ToString() + "' ";
                if (idKlienta > 0)
                    query += "AND id_klienta_do_odkw='" + idKlienta.ToString() + "' ";
                query += "AND MONTH(data)='" + month.Month.ToString() + "' AND YEAR(data)='" + month.Year.ToString() + "' AND do_zestawienia_odkw='Y' ORDER BY prefix, Czynnosc.data";
                DataTable dt = BD.SExQueryDT(query);
                return RepertoriumOperations.Create(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Lists DZISIEJSZY or ARCHIWUM entries dated on or after data that have no
        /// Karta_transakcji row and reach a value threshold. With sum false, each Oplata row's
        /// wartosc_przedmiotu is compared with wp. With sum true, the total over an entry's Oplata
        /// rows is compared with the raw setting times kurs_euro.wartosc for that entry's date.
        /// </summary>
        public static RepertoriumOperations CreateGIIFOperations(bool sum, DateTime data)
        {
            try
            {
                // wp is WartoscPrzedmiotu, multiplied by Kurs when PrzeliczajWartoscPrzedmiotu is
                // set. For example, 15000 and 4.5 give 67500. Only the sum false branch uses wp.
                double wp = Classes.Configuration.RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu;
                if (Classes.Configuration.RepertoriumConfiguration.Repertorium.KartaTransakcji.PrzeliczajWartoscPrzedmiotu)
                {
                    wp *= Classes.Configuration.RepertoriumConfiguration.Repertorium.KartaTransakcji.Kurs;
                }

                DataTable[] dts;
                if (sum)
                {
                    // The statements run in this order: drop leftovers, build giiftmp1 with
                    // per-entry sums kept by HAVING, keep the ids without Karta_transakcji in
                    // giiftmp, select full rows joined to giiftmp, then drop both tables. When no
                    // kurs_euro row exists for an entry's date, wartosc is NULL, the comparison is
                    // unknown, and the entry is left out. With a setting of 15000, a rate of 4.5
                    // and a sum of 70000, the entry is kept.
                    string[] qs = {"DROP TABLE IF EXISTS giiftmp",
				         "DROP TABLE IF EXISTS giiftmp1",
				         "CREATE TABLE giiftmp1 SELECT czynnosc.id_czynnosci, wartosc, SUM(wartosc_przedmiotu) AS suma " +
					         "FROM czynnosc INNER JOIN oplata USING(id_czynnosci) LEFT JOIN kurs_euro ON czynnosc.data = kurs_euro.data WHERE czynnosc.data>='"+data.ToString("yyyy-MM-dd")+"' AND (czynnosc.status='DZISIEJSZY' OR czynnosc.status='ARCHIWUM')" +
					         "GROUP BY czynnosc.id_czynnosci HAVING suma >= ("+ Convertions.ToStringMySql(Classes.Configuration.RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu.ToString("F")) +"*wartosc)",
				         "CREATE TABLE giiftmp SELECT giiftmp1.id_czynnosci FROM giiftmp1 LEFT JOIN Karta_transakcji USING(id_czynnosci) WHERE Karta_transakcji.id_czynnosci IS NULL",
				         "SELECT czynnosc.id_czynnosci, czynnosc.id_uslugodawcy, id_zast_not, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, czynnosc.uwagi, autor, komentarz, czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM czynnosc INNER JOIN oplata USING(id_czynnosci) INNER JOIN giiftmp USING(id_czynnosci) ORDER BY czynnosc.id_czynnosci DESC",
                         "DROP TABLE giiftmp1",
				         "DROP TABLE giiftmp"
			         };
                    dts = BD.SExQueryDTs(new Queries(qs));
                    // Index 4 matches the position of the SELECT in qs. Reordering the statements
                    // means changing this index too.
                    return RepertoriumOperations.Create(dts[4]);
                }
                else
                {

                    // The threshold is checked per Oplata row. A listed entry therefore carries
                    // only its Oplata rows at or above wp, and an entry with none of them is
                    // absent. The LEFT JOIN combined with IS NULL excludes entries that already
                    // have a Karta_transakcji row.
                    DataTable dt = BD.SExQueryDT("SELECT Czynnosc.id_czynnosci, Czynnosc.id_uslugodawcy, id_zast_not, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, Czynnosc.uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci LEFT JOIN Karta_transakcji ON Karta_transakcji.id_czynnosci=Czynnosc.id_czynnosci WHERE Karta_transakcji.id_czynnosci IS NULL AND(Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') " +
		                     "AND Oplata.wartosc_przedmiotu>='" + Convertions.ToStringMySql(wp.ToString("F")) + "' "+
                             "AND Czynnosc.data>='" + data.ToString("yyyy-MM-dd") + "' "+
		                     "ORDER BY Czynnosc.id_czynnosci DESC");
                    return RepertoriumOperations.Create(dt);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Applies the same per-row threshold as the sum false branch of CreateGIIFOperations, but
        /// filters on MONTH(data) alone, so that month of any year matches. Entries with a
        /// Karta_transakcji row are not excluded. Results are in ascending id order.
        /// </summary>
        public static RepertoriumOperations CreateGIIF(DateTime month)
        {
            try
            {
                double wp = Classes.Configuration.RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu;
                if (Classes.Configuration.RepertoriumConfiguration.Repertorium.KartaTransakcji.PrzeliczajWartoscPrzedmiotu)
                {
                    wp *= Classes.Configuration.RepertoriumConfiguration.Repertorium.KartaTransakcji.Kurs;
                }

                DataTable dt = BD.SExQueryDT("SELECT Czynnosc.id_czynnosci, Czynnosc.id_uslugodawcy, id_zast_not, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, Czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci WHERE (Czynnosc.status='DZISIEJSZY' OR Czynnosc.status='ARCHIWUM') " +
                    "AND MONTH(data)='" + month.Month.ToString() + "' " +
                    "AND Oplata.wartosc_przedmiotu>='" + Convertions.ToStringMySql(wp.ToString("F")) + "' " +
                    "ORDER BY Czynnosc.id_czynnosci");
                return RepertoriumOperations.Create(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Matches data exactly against the date text from Convertions.DateRToM and orders the
        /// result by prefix and then data.
        /// </summary>
        public static RepertoriumOperations Create(DateTime data)
        {
            try
            {
                DataTable dt = BD.SExQueryDT(
                    "SELECT Czynnosc.id_czynnosci,LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1) ,substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1)),15,'0') as prefix, Czynnosc.id_uslugodawcy, id_zast_not, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci " +
                    "WHERE data='" + Convertions.DateRToM(data) + "' AND (status='DZISIEJSZY' OR status='ARCHIWUM') " +
                    "ORDER BY prefix, Czynnosc.data");
                return RepertoriumOperations.Create(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Both bounds are inclusive. For example, start and end on the same day behave like
        /// Create(DateTime) for that day. If start is after end, the result is empty.
        /// </summary>
        public static RepertoriumOperations Create(DateTime start, DateTime end)
        {
            try
            {
                string q = "SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1) ,substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix , Czynnosc.id_uslugodawcy, id_zast_not, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci " +
                    "WHERE data>='" + Convertions.DateRToM(start) + "' AND data<='" + Convertions.DateRToM(end) + "' AND (status='DZISIEJSZY' OR status='ARCHIWUM') " +
                    "ORDER BY prefix, Czynnosc.data";

                DataTable dt = BD.SExQueryDT(q);
                return RepertoriumOperations.Create(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Each id filter is added only when its argument is above zero, so passing 0 for all three
        /// gives the plain date-range selection. Several positive ids narrow the result together.
        /// </summary>
        public static RepertoriumOperations Create(DateTime start, DateTime end,
            long idNotariusza, long idZastepcy, long idReferenta)
        {
            try
            {
                string query = "SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1) ,substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix , Czynnosc.id_uslugodawcy, id_zast_not, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow " +
                    "FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci " +
                    "WHERE data>='" + Convertions.DateRToM(start) + "' AND data<='" + Convertions.DateRToM(end) + "' AND (status='DZISIEJSZY' OR status='ARCHIWUM') ";
                if (idNotariusza > 0)
                    query += "AND Czynnosc.id_uslugodawcy = " + idNotariusza.ToString() + " ";
                if (idZastepcy > 0)
                    query += "AND Czynnosc.id_zast_not = " + idZastepcy.ToString() + " ";
                if (idReferenta > 0)
                    query += "AND Czynnosc.id_ref_czy = " + idReferenta.ToString() + " ";
                query += "ORDER BY prefix, Czynnosc.data";
                DataTable dt = BD.SExQueryDT(query);
                return RepertoriumOperations.Create(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public static RepertoriumOperations CreateSpecific(DateTime start, DateTime end, string wartosc, int przypisanosc)
        {
            double wp = Convert.ToDouble(wartosc);
            if (Classes.Configuration.RepertoriumConfiguration.Repertorium.KartaTransakcji.PrzeliczajWartoscPrzedmiotu)
            {
                wp *= Classes.Configuration.RepertoriumConfiguration.Repertorium.KartaTransakcji.Kurs;
            }
            
            string query = "SELECT czynnosc.id_czynnosci, czynnosc.id_uslugodawcy, id_zast_not, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, czynnosc.uwagi, autor, komentarz, czynnosc.status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM czynnosc INNER JOIN oplata ON czynnosc.id_czynnosci=oplata.id_czynnosci LEFT JOIN karta_transakcji ON karta_transakcji.id_czynnosci=czynnosc.id_czynnosci " +
                     "WHERE data>='" + start.ToString("yyyy-MM-dd") + "' AND data<='" + end.ToString("yyyy-MM-dd") + "' ";
            switch (przypisanosc)
            {
                case 0:
                    query += "AND karta_transakcji.id_czynnosci IS NOT NULL ";
                    break;
                case 1:
                    query += "AND karta_transakcji.id_czynnosci IS NULL ";
                    break;
                default:
                    break;
            }
            // The value is written with a decimal point, whatever the current culture.
            query += "AND wartosc_przedmiotu>='" + wp.ToString(System.Globalization.CultureInfo.InvariantCulture) + "' AND (czynnosc.status='DZISIEJSZY' OR czynnosc.status='ARCHIWUM') " +
                     "ORDER BY czynnosc.id_czynnosci";

            // Only running the query and converting the rows are inside the try. Parsing and
            // threshold errors above reach the caller directly.
            try
            {
                DataTable dt = BD.SExQueryDT(query);
                return RepertoriumOperations.Create(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Looks up the id by exact repertorium number and loads it through Create(long). If
        /// several rows share the number, only the first row's id is used. If no row has the
        /// number, it throws with the number in the message. If the entry exists but its status is
        /// neither DZISIEJSZY nor ARCHIWUM, an empty collection comes back instead.
        /// </summary>
        public static RepertoriumOperations Create(string number)
        {
            try
            {
                //pobranie numeru czynnosci
                DataTable dt = BD.SExQueryDT(
                    "SELECT id_czynnosci FROM Czynnosc WHERE numer_repertorium='" + EscapeSql(number) + "'");
                if (dt.Rows.Count > 0)
                {
                    long id = Convert.ToInt64(dt.Rows[0]["id_czynnosci"].ToString());
                    return RepertoriumOperations.Create(id);
                }
                else throw new Exception("Brak czynności repertorium o numerze - " + number);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Both numbers must exist, or it throws. The range is then taken over id_czynnosci, not
        /// over the numbers. For example, numbers resolving to ids 40 and 55 give every qualifying
        /// entry with an id from 40 to 55, ordered by prefix. If the start number resolves to the
        /// larger id, the result is empty.
        /// </summary>
        public static RepertoriumOperations Create(string start, string end)
        {
            try
            {
                string[] qs = {
                                   "SELECT id_czynnosci FROM Czynnosc WHERE numer_repertorium='" + EscapeSql(start) + "'",
                                   "SELECT id_czynnosci FROM Czynnosc WHERE numer_repertorium='" + EscapeSql(end) + "'"
                               };
                DataTable[] dts = BD.SExQueryDTs(new Queries(qs));
                if (dts[0].Rows.Count > 0 && dts[1].Rows.Count > 0)
                {
                    long idS = Convert.ToInt64(dts[0].Rows[0]["id_czynnosci"].ToString());
                    long idE = Convert.ToInt64(dts[1].Rows[0]["id_czynnosci"].ToString());
                    return RepertoriumOperations.Create(idS, idE);
                }
                else throw new Exception("Brak czynności repertorium o numerze - "+start+", lub numerze - " + end);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This returns one entry at most, with one price per Oplata row. It returns an empty
        /// collection when the id is missing or has another status.
        /// </summary>
        public static RepertoriumOperations Create(long id)
        {
            try
            {
                DataTable dt = BD.SExQueryDT(
                    "SELECT Czynnosc.id_czynnosci, Czynnosc.id_uslugodawcy, id_zast_not, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci " +
                    "WHERE Czynnosc.id_czynnosci='" + id.ToString() + "' AND (status='DZISIEJSZY' OR status='ARCHIWUM') " +
                    "ORDER BY Czynnosc.id_czynnosci");
                return RepertoriumOperations.Create(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Both id bounds are inclusive. The rows are ordered by prefix and data, not by id.
        /// </summary>
        public static RepertoriumOperations Create(long start, long end)
        {
            try
            {
                DataTable dt = BD.SExQueryDT(
                    "SELECT Czynnosc.id_czynnosci, LPAD(if(locate('-', Czynnosc.numer_repertorium) > 0, substring(Czynnosc.numer_repertorium, 1, locate('-',Czynnosc.numer_repertorium) - 1), substring(Czynnosc.numer_repertorium, 1, locate('/',Czynnosc.numer_repertorium) - 1) ),15,'0') as prefix, Czynnosc.id_uslugodawcy, id_zast_not, numer_repertorium, rodzina_oplat, data, znacznik_czasu, strony, tresc, potwierdzenie_odbioru, dane_faktury, uwagi, autor, komentarz, status, tytul, numer_aktu, id_oplaty, wartosc_przedmiotu, grupa_podatkowa, podatek_od_spadkow_i_darowizn, stawka_podatku, podatek_od_czynnosci_cywilnoprawnych, oplata_skarbowa, oplata_sadowa, oplata_za_druk_ksiegi_wieczystej, wynagrodzenie_notariusza, podatek_vat, wplaty_na_rachunki_dysponentow FROM Czynnosc INNER JOIN Oplata ON Czynnosc.id_czynnosci=Oplata.id_czynnosci " +
                    "WHERE Czynnosc.id_czynnosci>='" + start.ToString() + "' AND Czynnosc.id_czynnosci<='" + end.ToString() + "' AND (status='DZISIEJSZY' OR status='ARCHIWUM') " +
                    "ORDER BY prefix, Czynnosc.data");
                return RepertoriumOperations.Create(dt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Groups consecutive rows with the same id_czynnosci into one entry. The entry's Data
        /// comes from the group's first row, and every row adds one PriceData. For example, rows
        /// with ids 7, 7, 9 give entry 7 with two prices and entry 9 with one. Rows with ids 7, 9,
        /// 7 give two separate entries for 7, so callers must order the rows so that each id's rows
        /// are adjacent.
        /// </summary>
        private static RepertoriumOperations Create(DataTable dt)
        {
            try
            {
                RepertoriumOperations repOpers = new RepertoriumOperations();
                long lastId = 0;
                // This flag becomes true once any row has been read. It is used
                // only to decide whether the last entry still has to be added after the loop.
                bool rowsRead = false;
                RepertoriumOperationData repOper = null;
                foreach (DataRow dr in dt.Rows)
                {
                    rowsRead = true;
                    long id = Convert.ToInt64(dr["id_czynnosci"].ToString());
                    // The lastId == 0 test also starts a new entry on the first row. lastId is
                    // taken from the created Data.IdCzynnosci, so grouping follows that property.
                    // If it is 0, each following row starts a new entry.
                    if (lastId == 0 || lastId != id)
                    {
                        if (repOper != null)
                            repOpers.Add(repOper);
                        repOper = new RepertoriumOperationData();
                        repOper.Data = OperationData.Create(dr);
                        lastId = repOper.Data.IdCzynnosci;
                    }
                    repOper.Prices.Add(PriceData.Create(dr));
                }
                // An entry is added inside the loop only when the next id begins, so the final one
                // is added here. In the 7, 7, 9 example, entry 9 is added at this point. An empty
                // table adds nothing and returns an empty, non-null collection.
                if (rowsRead)
                    repOpers.Add(repOper);
                return repOpers;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
