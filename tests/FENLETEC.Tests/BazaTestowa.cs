using System;

using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Tests
{
    /// <summary>
    /// Pusta baza testowa na serwerze ze scripts/db; nazwa z FENLETEC_TEST_DB.
    /// </summary>
    public static class BazaTestowa
    {
        public static string Serwer = Environment.GetEnvironmentVariable("FENLETEC_DB_HOST") ?? "127.0.0.1";
        public static string Nazwa = Environment.GetEnvironmentVariable("FENLETEC_TEST_DB") ?? "fenletec_test";

        public static BD Nowa()
        {
            BD serwer = new BD(DBType.MySql, Serwer, "mysql", "fenletec", "fenletec");
            serwer.ExNonQuery("DROP DATABASE IF EXISTS `" + Nazwa + "`");
            serwer.ExNonQuery("CREATE DATABASE `" + Nazwa + "` CHARACTER SET utf8mb4");
            serwer.Dispose();
            BD.SBD = new BD(DBType.MySql, Serwer, Nazwa, "fenletec", "fenletec");
            return BD.SBD;
        }

        /// <summary>
        /// Zapis tak jak w menu programu: liczniki Ostatnie_id wczytane, zapytania wykonane,
        /// liczniki zapisane.
        /// </summary>
        public static void Zapisz(Func<OstatnieId, Queries> zapytania)
        {
            OstatnieId last = new OstatnieId();
            last.Load();
            BD.SExNonQuery(zapytania(last));
            last.Save();
        }
    }
}
