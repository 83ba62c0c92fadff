using System.Net;
using System.Net.NetworkInformation;

namespace FENLETEC.Classes.Internet
{
    /// <summary>
    /// Stan połączenia z siecią i sprawdzanie serwerów w sieci.
    /// </summary>
    public static class Conection
    {
        /// <summary>
        /// Sprawdza, czy komputer ma czynne połączenie sieciowe.
        /// </summary>
        /// <returns>true, gdy sieć jest dostępna</returns>
        public static bool IsConnectedToInternet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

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
