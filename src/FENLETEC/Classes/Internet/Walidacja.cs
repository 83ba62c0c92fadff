using System;

namespace FENLETEC.Classes.Internet
{
    /// <summary>
    /// Sprawdzanie poprawności adresów.
    /// </summary>
    public static class Walidacja
    {
        /// <summary>
        /// Sprawdza, czy podany tekst jest poprawną nazwą hosta albo adresem IP.
        /// </summary>
        /// <returns>true dla poprawnego adresu</returns>
        public static bool SprawdzUrl(string host)
        {
            return !String.IsNullOrEmpty(host) && Uri.CheckHostName(host) != UriHostNameType.Unknown;
        }
    }
}
