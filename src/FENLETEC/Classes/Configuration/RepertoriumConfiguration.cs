namespace FENLETEC.Classes.Configuration
{
    /// <summary>
    /// Ustawienia programu: serwer i baza danych.
    /// </summary>
    public static class RepertoriumConfiguration
    {
        public static string IP = "127.0.0.1";
        public static string Baza = "fenletec";
    }
}
