using System;
using System.Net;

namespace FENLETEC.Classes.Internet
{
    /// <summary>
    /// Sprawdzanie połączenia z serwerami w sieci.
    /// </summary>
    public static class Conection
    {
        /// <summary>
        /// True, gdy serwer odpowiada na zapytanie HEAD o podany adres kodem 200.
        /// </summary>
        public static bool IsWWWSiteOnline(string url)
        {
            try
            {
                HttpWebRequest zapytanie = (HttpWebRequest)WebRequest.Create(url);
                zapytanie.Method = "HEAD";
                zapytanie.Timeout = 10000;
                using (HttpWebResponse odpowiedz = (HttpWebResponse)zapytanie.GetResponse())
                {
                    return odpowiedz.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (WebException)
            {
                return false;
            }
        }
    }
}
