using System;
using System.Globalization;

namespace FENLETEC
{
    /// <summary>
    /// Zamiana wartosci miedzy postacia programu (R) a postacia MySQL (M).
    /// </summary>
    public static class Convertions
    {
        /// <summary>
        /// Data w postaci SQL "yyyy-MM-dd".
        /// </summary>
        public static string DateRToM(DateTime data)
        {
            return data.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Data odczytana z tekstu pola bazy; pusty tekst daje DateTime.MinValue.
        /// </summary>
        public static DateTime DateMToR(string data)
        {
            DateTime wynik;
            if (String.IsNullOrEmpty(data))
                return DateTime.MinValue;
            if (DateTime.TryParse(data, out wynik))
                return wynik;
            return DateTime.Parse(data, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Liczba odczytana z tekstu pola bazy, z kropka lub przecinkiem; pusty tekst daje 0.
        /// </summary>
        public static double DoubleMToR(string liczba)
        {
            if (String.IsNullOrEmpty(liczba))
                return 0;
            return Double.Parse(liczba.Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Liczba w postaci SQL: przecinek dziesietny zamieniony na kropke.
        /// </summary>
        public static string ToStringMySql(string liczba)
        {
            return liczba.Replace(',', '.');
        }

        public static string ToStringMySql(double liczba)
        {
            return liczba.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Tekst do wstawienia miedzy apostrofy zapytania SQL.
        /// </summary>
        public static string StringToMysqlString(string tekst)
        {
            if (tekst == null)
                return "";
            return tekst.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        public static T ToEnum<T>(string nazwa)
        {
            return (T)Enum.Parse(typeof(T), nazwa, true);
        }

        /// <summary>
        /// Bajt jako osmiocyfrowy zapis dwojkowy.
        /// </summary>
        public static string decToBin(int liczba)
        {
            return Convert.ToString(liczba, 2).PadLeft(8, '0');
        }

        public static int binToDec(string liczba)
        {
            return Convert.ToInt32(liczba, 2);
        }
    }
}
