using System.Net;
using System.Text;

namespace FENLETEC.Classes.Internet
{
    /// <summary>
    /// Pobieranie stron i plików przez HTTP.
    /// </summary>
    public static class WebPage
    {
        /// <summary>
        /// Treść spod podanego adresu jako tekst UTF-8.
        /// </summary>
        public static string DownloadString(string url)
        {
            using (WebClient klient = new WebClient())
            {
                klient.Encoding = Encoding.UTF8;
                return klient.DownloadString(url);
            }
        }
    }
}
