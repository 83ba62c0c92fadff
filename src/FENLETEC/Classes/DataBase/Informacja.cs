using System;
using FENLETEC.DB;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Wpis tabeli Informacja: historia wersji i operacji na bazie danych.
    /// </summary>
    public sealed class Informacja
    {
        private DateTime data;
        private string wersja;
        private string operacja;
        private string osoba;
        private string komentarz;

        public Informacja(DateTime data, string wersja, string operacja, string osoba, string komentarz)
        {
            this.data = data;
            this.wersja = wersja;
            this.operacja = operacja;
            this.osoba = osoba;
            this.komentarz = komentarz;
        }

        /// <summary>
        /// Zapytanie dodające wpis do tabeli Informacja
        /// </summary>
        public Queries Save()
        {
            return new Queries("INSERT INTO Informacja (data, wersja, operacja, osoba, komentarz) VALUES (@inf_data, @inf_wersja, @inf_operacja, @inf_osoba, @inf_komentarz)")
                .Parametr("@inf_data", data)
                .Parametr("@inf_wersja", wersja)
                .Parametr("@inf_operacja", operacja)
                .Parametr("@inf_osoba", osoba)
                .Parametr("@inf_komentarz", komentarz);
        }

        /// <summary>
        /// Wersja bazy danych z ostatniego wpisu, "" gdy brak wpisów.
        /// </summary>
        public static string CurrentDBVersion()
        {
            return BD.SExQueryS("SELECT wersja FROM Informacja ORDER BY id_informacji DESC LIMIT 1");
        }
    }
}
