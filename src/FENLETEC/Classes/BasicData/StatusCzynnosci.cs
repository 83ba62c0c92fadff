using System;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Status czynności repertorium (kolumna czynnosc.status).
    /// </summary>
    public sealed class StatusCzynnosci
    {
        public enum Typ
        {
            /// <summary>
            /// czynność bieżącego dnia repertorium
            /// </summary>
            DZISIEJSZY,
            /// <summary>
            /// czynność dnia zamkniętego
            /// </summary>
            ARCHIWUM,
            /// <summary>
            /// czynność oczekująca (np. z importu)
            /// </summary>
            OCZEKUJACY,
            /// <summary>
            /// szablon czynności, bez numeru repertorium
            /// </summary>
            SZABLON
        }

        /// <summary>
        /// Status z tekstu zapisanego w bazie.
        /// </summary>
        public static Typ Create(string status)
        {
            return (Typ)Enum.Parse(typeof(Typ), status.Trim(), true);
        }
    }
}
