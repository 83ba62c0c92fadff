/*
 * Checks repertorium operations for missing data before the day or the application is closed, and
 * builds a report for the user. Each static method starts with an empty message and appends
 * entries for offending operations. It returns true only when the message is still blank, so a
 * false result always comes with text ready to show. The day-close check reads the current
 * repertorium date and walks two lists loaded for that date, each behind its own configuration
 * switch. The application-close check rebuilds two scratch tables through DB.BD.SBD and reads back
 * recent operations that have no karta_transakcji row.
 */
using System;
using System.Windows.Forms;
using FENLETEC.Repertorium.EDek.PCC3;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Classes.DataIntegrity
{
    public sealed class DataIntegrity
    {
        /// <summary>
        /// Private constructor: the class holds only static methods and is never instantiated.
        /// </summary>
        private DataIntegrity()
        {
        }

        /// <summary>
        /// Returns true when the enabled checks find nothing. Otherwise message holds a header for
        /// each failing check, the operation numbers joined by commas, and a closing warning that
        /// asks whether to close the day anyway.
        /// </summary>
        public static bool RepertoriumCloseDayIntegrityCheck(out string message)
        {
            message = "";
            DateTime dataRepertorium = DateTime.Now;

            try
            {
                dataRepertorium = DataBase.OstatnieId.CurrentData().DataRepertorium;

                if (RepertoriumConfiguration.Repertorium.KartaTransakcji.Sprawdz)
                {

                    RepertoriumOperations operations = RepertoriumOperations.CreateGIIFOperations(true, dataRepertorium);
                    foreach (RepertoriumOperationData oper in operations)
                    {
                        // DateTime equality includes the time of day, so only operations dated
                        // exactly on the repertorium date are listed.
                        if (oper.Data.Data == dataRepertorium)
                        {
                            // The first hit writes the header and two newlines before its number,
                            // and later hits add ", " and their number, giving for example the
                            // header followed by "12, 15, 20".
                            if (message.Trim().Length == 0)
                            {
                                message = message + "Następujące czynności repertorium nie mają przypisanych kart transakcji:\n\n" + oper.Data.NumerRepertorium;
                            }
                            else
                                message = message + ", " + oper.Data.NumerRepertorium;
                        }
                    }
                }
                string mess2 = "";
                if (RepertoriumConfiguration.Repertorium.Zestawienia.SprawdzNumeryStatystyczne)
                {
                    ListaCzynnosciRepertorium operations = ListaCzynnosciRepertorium.CreateMsNot(dataRepertorium);
                    foreach (CzynnoscRepertorium oper in operations)
                    {
                        // The operation is presumed unnumbered until a qualifying kind turns up,
                        // so an operation whose Rodzaje is null or empty is always reported.
                        bool bezNumeru = true;
                        oper.ComplementRodzaje();
                        if (oper.Rodzaje != null && oper.Rodzaje.Count > 0)
                        {
                            foreach(DataBase.Rodzaj rodzaj in oper.Rodzaje)
                            {
                                // A kind qualifies when it is AKTYWNY with Numer above 1, or
                                // SPECJALNY with IdRodzaju 2; AKTYWNY with Numer 1 does not count.
                                // One qualifying kind is enough, hence the break.
                                if ((rodzaj.Status == StatusRodzaju.Typ.AKTYWNY && rodzaj.Numer > 1) ||
                                    (rodzaj.Status == StatusRodzaju.Typ.SPECJALNY && rodzaj.IdRodzaju == 2))
                                {
                                    bezNumeru = false;
                                    break;
                                }
                            }
                        }
                        if (bezNumeru)
                        {
                            if (mess2.Trim().Length == 0)
                            {
                                mess2 = mess2 + "Następujące czynności repertorium nie mają nadanych numerów statystycznych:\n\n" + oper.Dane.NumerRepertorium;
                            }
                            else
                                mess2 = mess2 + ", " + oper.Dane.NumerRepertorium;
                        }
                    }
                }
                // The second report follows the first after a blank line, or becomes the whole
                // message when the first check found nothing.
                if (mess2.Trim().Length > 0)
                {
                    if (message.Trim().Length == 0)
                        message = mess2;
                    else
                        message += "\n\n" + mess2;
                }

                if (message.Trim().Length == 0)
                    return true;

                message = message + "\n\nUWAGA: Może to prowadzić do niepoprawnego działania niektórych funkcji repertorium. Zaleca się poprawę danych i ponowne wykonanie operacji zamknięcia dnia.\n\nCzy mimo to chcesz zamknąć dzień?";
                return false;

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns true when the check is switched off or the query adds no lines. Otherwise
        /// message has one line per operation, giving its number and the days left or overdue.
        /// </summary>
        public static bool RepertoriumCloseApplicationIntegrityCheck(out string message)
        {
            message = "";
            DateTime now = DateTime.Now;
            try
            {
                if (RepertoriumConfiguration.Repertorium.KartaTransakcji.Sprawdz)
                {
                    // Szukamy czynności w repertorium z danego okresu niezgłoszonych w KarcieTransakcji
                    DateTime min = DateTime.Now.AddDays(-RepertoriumConfiguration.Repertorium.KartaTransakcji.SprawdzDni);
                    // Order matters: both scratch tables are dropped, giiftmp1 is built first
                    // because giiftmp selects from it, and the last query joins the two. giiftmp1
                    // takes operations dated from min to today with status DZISIEJSZY or ARCHIWUM
                    // whose summed wartosc_przedmiotu reaches the configured WartoscPrzedmiotu
                    // times that date's kurs_euro.wartosc. When there is no rate row for the date
                    // the product is NULL and HAVING drops the operation. giiftmp keeps those with
                    // no karta_transakcji row.
                    string[] queries = new string[] 
                        {
                            "DROP TABLE IF EXISTS giiftmp",
                            "DROP TABLE IF EXISTS giiftmp1",
                            "CREATE TABLE giiftmp1 SELECT czynnosc.id_czynnosci, numer_repertorium, czynnosc.data, wartosc, SUM(wartosc_przedmiotu) AS suma FROM czynnosc INNER JOIN oplata USING(id_czynnosci) " + "LEFT JOIN kurs_euro ON czynnosc.data = kurs_euro.data " +
                            "WHERE czynnosc.data>='" + min.ToString("yyyy-MM-dd") + "' AND czynnosc.data<='" + now.ToString("yyyy-MM-dd") + "'  AND (czynnosc.status='DZISIEJSZY' OR czynnosc.status='ARCHIWUM')" +
                            "GROUP BY czynnosc.id_czynnosci HAVING suma >= (" + Convertions.ToStringMySql(RepertoriumConfiguration.Repertorium.KartaTransakcji.WartoscPrzedmiotu.ToString("F")) + "*wartosc)",
                            "CREATE TABLE giiftmp SELECT giiftmp1.id_czynnosci FROM giiftmp1 LEFT JOIN karta_transakcji USING(id_czynnosci) WHERE karta_transakcji.id_czynnosci IS NULL",
                            "SELECT numer_repertorium, giiftmp1.data FROM giiftmp1 INNER JOIN giiftmp ON giiftmp1.id_czynnosci  = giiftmp.id_czynnosci " +
                            "LEFT JOIN karta_transakcji ON giiftmp1.id_czynnosci = karta_transakcji.id_czynnosci ORDER BY giiftmp1.id_czynnosci DESC"
                        };
                    try
                    {
                        DB.BD.SBD.Rozlacz();
                        DB.BD.SBD.polacz();
                        DB.BD.SBD.ExNonQuery(queries[0]);
                        DB.BD.SBD.ExNonQuery(queries[1]);
                        DB.BD.SBD.ExNonQuery(queries[2]);
                        DB.BD.SBD.ExNonQuery(queries[3]);
                        System.Data.DataTable dt = DB.BD.SExQueryDT(queries[4]);
                        foreach (System.Data.DataRow row in dt.Rows)
                        {
                            DateTime czynnoscDate = new DateTime();
                            czynnoscDate = DateTime.Parse(row["data"].ToString());
                            // Counts whole days from now to the deadline (operation date plus
                            // Dni), truncated toward zero. Dated ten days ago at midnight with Dni
                            // 7 and now at 14:00, the span is -3 days 14 hours, so diff is -3 and
                            // the line reports 3 days overdue. Dated today with Dni 0, diff is 0
                            // and the line says today.
                            int diff = (czynnoscDate.AddDays(RepertoriumConfiguration.Repertorium.KartaTransakcji.Dni) - now).Days;
                            message += row["numer_repertorium"].ToString();
                            if (diff < 0)
                            {
                                message += " - karta transakcji powinna być wystawiona " + Math.Abs(diff).ToString() + " dni temu";
                            }
                            else if (diff == 0)
                            {
                                message += " - karta transakcji powinna być wystawiona dzisiaj";

                            }
                            else
                            {
                                message += " - pozostało " + Math.Abs(diff).ToString() + "dni do wystawienia karty transakcji";
                            }
                            message += "\n";
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors in the query step are only shown in a dialog, and the method then
                        // decides its result from whatever lines were already appended.
                        MessageBox.Show(ex.ToString());

                    }

                }
                if (message.Trim().Length == 0)
                    return true;
                return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
