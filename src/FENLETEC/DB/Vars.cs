using System;

namespace FENLETEC.DB
{
    /// <summary>
    /// Stale bazy danych.
    /// </summary>
    public static class Vars
    {
        /// <summary>
        /// Najpozniejsza data w postaci SQL.
        /// </summary>
        public static string MaxDate = "9999-12-31";

        public static DateTime GetMaxDateTime()
        {
            return new DateTime(9999, 12, 31);
        }
    }
}
