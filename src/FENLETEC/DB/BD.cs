/*
 * Runs MySQL queries over one connection per instance, with a shared instance in SBD used by the
 * static S-methods, which throw NullReferenceException until SBD is assigned. The constructor
 * tries to connect and ignores a MySqlException. Every command goes through Polecenie, which calls
 * Open when the connection is not open, so a failed start is retried on the first query. A Queries
 * list runs its statements in order on the same connection, each with the whole shared parameter
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using FENLETEC.DataBase;

namespace FENLETEC.DB
{
    public enum DBType
    {
        MySql
    }

    /// <summary>
    /// Polaczenie z baza danych. SBD to polaczenie wspolne programu, z ktorego korzystaja
    /// metody statyczne. Lista Queries idzie po kolei na jednym polaczeniu, wiec zmienne
    /// sesji (@a) przechodza z jednego zapytania do nastepnego.
    /// </summary>
    public class BD : IDisposable
    {
        private static BD sbd;
        private MySqlConnection polaczenie;

        public BD(DBType typ, string serwer, string baza, string uzytkownik, string haslo)
        {
            polaczenie = new MySqlConnection(ConnectionString(serwer, baza, uzytkownik, haslo));
            // A connection failure here is swallowed; the first query retries Open and then
            // throws.
            try
            {
                polacz();
            }
            catch (MySqlException)
            {
            }
        }

        /// <summary>
        /// Tekst polaczenia programu, wspolny z sesjami NHibernate (FluDBo).
        /// </summary>
        public static string ConnectionString(string serwer, string baza, string uzytkownik, string haslo)
        {
            MySqlConnectionStringBuilder csb = new MySqlConnectionStringBuilder();
            csb.Server = serwer;
            csb.Database = baza;
            csb.UserID = uzytkownik;
            csb.Password = haslo;
            // utf8mb4 covers all Unicode text. AllowUserVariables lets SQL contain @variables that
            // are not command parameters without the connector rejecting them.
            csb.CharacterSet = "utf8mb4";
            csb.AllowUserVariables = true;
            csb.SslMode = MySqlSslMode.None;
            return csb.ConnectionString;
        }

        public BD(string ip, string baza, string uzytkownik, string haslo)
            : this(DBType.MySql, ip, baza, uzytkownik, haslo)
        {}

        public static BD SBD
        {
            get { return sbd; }
            set { sbd = value; }
        }

        public bool Connected
        {
            // Only the Open state counts, so any other state makes polacz call Open again.
            get { return polaczenie != null && polaczenie.State == ConnectionState.Open; }
        }

        public void polacz()
        {
            if (!Connected)
                polaczenie.Open();
        }

        public void Rozlacz()
        {
            polaczenie.Close();
        }

        public void Dispose()
        {
            polaczenie.Dispose();
        }

        private MySqlCommand Polecenie(string zapytanie, Dictionary<string, object> parametry)
        {
            polacz();
            MySqlCommand polecenie = new MySqlCommand(zapytanie, polaczenie);
            // AddWithValue infers the MySQL type from each value, and a null dictionary means no
            // parameters.
            if (parametry != null)
                foreach (KeyValuePair<string, object> p in parametry)
                    polecenie.Parameters.AddWithValue(p.Key, p.Value);
            return polecenie;
        }

        private DataSet Wypelnij(string zapytanie, Dictionary<string, object> parametry)
        {
            DataSet ds = new DataSet();
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(Polecenie(zapytanie, parametry)))
                adapter.Fill(ds);
            // A statement without a result set leaves the DataSet empty, so an empty table is
            // added and Tables[0] always exists.
            if (ds.Tables.Count == 0)
                ds.Tables.Add(new DataTable());
            return ds;
        }

        public DataTable ExQueryDT(string zapytanie)
        {
            return Wypelnij(zapytanie, null).Tables[0];
        }

        public DataSet ExQueryDS(string zapytanie)
        {
            return Wypelnij(zapytanie, null);
        }

        public int ExNonQuery(string zapytanie)
        {
            return Polecenie(zapytanie, null).ExecuteNonQuery();
        }

        public object ExQueryScalar(string zapytanie)
        {
            return Polecenie(zapytanie, null).ExecuteScalar();
        }

        public DataSet[] ExQueryDSs(Queries zapytania)
        {
            DataSet[] wyniki = new DataSet[zapytania.Count];
            // Each query gets every parameter of the list, used or not, and results come back as
            // one DataSet per query, in order.
            for (int i = 0; i < zapytania.Count; i++)
                wyniki[i] = Wypelnij(zapytania[i], zapytania.Parametry);
            return wyniki;
        }

        public void ExNonQuery(Queries zapytania)
        {
            // Statements run one by one with no transaction opened by this method, so an exception
            // stops the remaining statements.
            foreach (string zapytanie in zapytania)
                Polecenie(zapytanie, zapytania.Parametry).ExecuteNonQuery();
        }

        public static DataTable SExQueryDT(string zapytanie)
        {
            return sbd.ExQueryDT(zapytanie);
        }

        public static DataTable[] SExQueryDTs(Queries zapytania)
        {
            DataSet[] zbiory = sbd.ExQueryDSs(zapytania);
            DataTable[] wyniki = new DataTable[zbiory.Length];
            // Only the first table of each result is kept.
            for (int i = 0; i < zbiory.Length; i++)
                wyniki[i] = zbiory[i].Tables[0];
            return wyniki;
        }

        public static DataSet SExQueryDS(string zapytanie)
        {
            return sbd.ExQueryDS(zapytanie);
        }

        public static DataSet[] SExQueryDSs(Queries zapytania)
        {
            return sbd.ExQueryDSs(zapytania);
        }

        /// <summary>
        /// Pierwsza kolumna pierwszego wiersza jako tekst, "" gdy brak wyniku.
        /// </summary>
        public static string SExQueryS(string zapytanie)
        {
            object wynik = sbd.ExQueryScalar(zapytanie);
            // ExecuteScalar gives null when there are no rows and DBNull for an SQL NULL; both
            // become "".
            return wynik == null || wynik == DBNull.Value ? "" : wynik.ToString();
        }

        public static int SExNonQuery(string zapytanie)
        {
            return sbd.ExNonQuery(zapytanie);
        }

        public static void SExNonQuery(Queries zapytania)
        {
            sbd.ExNonQuery(zapytania);
        }
    }
}
