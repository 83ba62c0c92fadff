using System;

namespace FENLETEC.Classes.Configuration
{
    /// <summary>
    /// Ustawienia repertorium (czytane z pliku ustawień) i folder, w którym program trzyma
    /// swoje pliki (np. sigiif.cer): folder programu.
    /// </summary>
    public static partial class RepertoriumConfiguration
    {
        public static string SavePath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        public static Repertorium.Repertorium Repertorium = new Repertorium.Repertorium();
    }
}
