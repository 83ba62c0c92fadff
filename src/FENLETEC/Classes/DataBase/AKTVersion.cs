using System;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Wersja bazy danych, której wymaga program.
    /// </summary>
    public static class AKTVersion
    {
        public const string ActualVersion = "3.0.0";

        /// <summary>
        /// Wersja jako liczba M*1000000 + m*1000 + p, jak w DBTools.
        /// </summary>
        public static int ActualVersionAsInt
        {
            get
            {
                string[] v = ActualVersion.Split('.');
                return Convert.ToInt32(v[0]) * 1000000 + Convert.ToInt32(v[1]) * 1000 + Convert.ToInt32(v[2]);
            }
        }
    }
}
