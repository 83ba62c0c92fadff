using System.Net.NetworkInformation;

namespace FENLETEC.Classes.Internet
{
    /// <summary>
    /// Stan połączenia z siecią.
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
    }
}
