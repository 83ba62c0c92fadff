/*
 * Reads help video links, keyed by an object name, from the filmy_linki table of the service
 * database. FilmyLinki is a list of HelpYoutubeLink entries. AllFromDB fills it with every row,
 * and Find then searches it in memory by the ToString of any object, while FindInDB fetches one
 * entry straight from the database. Both readers open their own BD connection from
 * DravoliaServiceDBParameters, dispose it in finally and discard any exception. A failed read
 * therefore looks like an empty list or a default entry.
 */
using System;
using System.Collections.Generic;


namespace FENLETEC.Classes.ServiceData
{
    public class FilmyLinki : List<HelpYoutubeLink>
    {
        public FilmyLinki() : base() { }

        /// <summary>
        /// Compares Obiekt with o.ToString() as an exact, case-sensitive match and returns the
        /// first match in list order, or null when none matches; a null o throws.
        /// </summary>
        public HelpYoutubeLink Find(object o)
        {
            foreach(HelpYoutubeLink h in this)
            {
                if (h.Obiekt == o.ToString())
                {
                    return h;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first matching row, or the default entry (Obiekt "null", Opis "brak", empty
        /// Link) when no row matches or the query fails, so the result is never null.
        /// </summary>
        public static HelpYoutubeLink FindInDB(object o) 
        {
            HelpYoutubeLink h = new HelpYoutubeLink();
            FENLETEC.DB.BD bd = null;
            try
            {
                bd = new DB.BD(FENLETEC.Classes.ServiceData.DravoliaServiceDBParameters.TypBazy,
                    FENLETEC.Classes.ServiceData.DravoliaServiceDBParameters.Serwer, FENLETEC.Classes.ServiceData.DravoliaServiceDBParameters.BazaDanych,
                    FENLETEC.Classes.ServiceData.DravoliaServiceDBParameters.Uzytkownik, FENLETEC.Classes.ServiceData.DravoliaServiceDBParameters.Haslo);
                // The key is escaped with MySqlHelper.EscapeString before it is placed inside the
                // quoted literal.
                System.Data.DataTable dt = bd.ExQueryDT("SELECT obiekt, opis, link, data FROM `filmy_linki` WHERE obiekt = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(o.ToString()) + "';");
                if (dt.Rows.Count > 0)
                {
                    h = new HelpYoutubeLink(dt.Rows[0]);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (bd != null) bd.Dispose();
            }
            return h;
        }

        public static FilmyLinki AllFromDB()
        {
            FilmyLinki filmyLinki = new FilmyLinki();
            FENLETEC.DB.BD bd = null;
            try
            {
                bd = new DB.BD(FENLETEC.Classes.ServiceData.DravoliaServiceDBParameters.TypBazy,
                    FENLETEC.Classes.ServiceData.DravoliaServiceDBParameters.Serwer, FENLETEC.Classes.ServiceData.DravoliaServiceDBParameters.BazaDanych,
                    FENLETEC.Classes.ServiceData.DravoliaServiceDBParameters.Uzytkownik, FENLETEC.Classes.ServiceData.DravoliaServiceDBParameters.Haslo);
                // Rows are sorted by obiekt and then by data, so when one object has several rows,
                // Find returns the one with the earliest data value.
                System.Data.DataTable dt = bd.ExQueryDT("SELECT obiekt, opis, link, data FROM `filmy_linki` ORDER BY obiekt, data;");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    filmyLinki.Add(new HelpYoutubeLink(dt.Rows[i]));
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (bd != null) bd.Dispose();
            }
            return filmyLinki;
        }
    }

    public class HelpYoutubeLink
    {
        public string Obiekt;
        public string Opis;
        public string Link;
        public DateTime DataWpisu;

        /// <summary>
        /// FindInDB uses this default entry as its no-result value; DataWpisu is set to the
        /// creation time.
        /// </summary>
        public HelpYoutubeLink()
        {
            Obiekt = "null";
            Opis = "brak";
            Link = "";
            DataWpisu = DateTime.Now;
        }
        public HelpYoutubeLink(System.Data.DataRow row)
        {
            Obiekt = row["obiekt"].ToString();
            Opis = row["opis"].ToString();
            Link = row["link"].ToString();
            // The data column is read as text and converted by Convertions.DateMToR.
            DataWpisu = Convertions.DateMToR(row["data"].ToString());
        }
    }
}
