namespace FENLETEC.Classes.DataBase
{

    using System;
    using System.Data;
    using System.Windows.Forms;

    public class KursEuro
    {
        private int nrTabeliMBP;
        private DateTime dataKursu;
        private double wartoscEURO;
        private double wartoscUSD;


        //
        //GET SET		
        //
        #region ez
        public int NrTabeliMBP
        {
            get { return nrTabeliMBP; }
            set { nrTabeliMBP = value; }
        }

        public DateTime DataKursu
        {
            get { return dataKursu; }
            set { this.dataKursu = value; }
        }
        public double WartoscEURO
        {
            get { return wartoscEURO; }
            set { wartoscEURO = value; }
        }

        public double WartoscUSD
        {
            get { return wartoscUSD; }
            set { wartoscUSD = value; }
        }

        #endregion

        //
        //KONSTRUKTOR
        //

        public KursEuro()
        {
            this.nrTabeliMBP = -1;
            this.dataKursu = new DateTime();
            this.wartoscEURO = 0;
            this.wartoscUSD = 0;
        }

        /// <summary>
        /// Loads the rate for the calendar day of data; the time part is ignored. If no row exists,
        /// NrTabeliMBP stays -1, which marks "not found".
        /// </summary>
        public KursEuro(DateTime data)
        {
            String sql = "";
            sql =
                "SELECT nr_tabeli, data, wartosc, usd FROM kurs_euro WHERE data='" + data.Date.ToString("yyyy-MM-dd") + "'";

            DataTable dt = DB.BD.SExQueryDT(sql);

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                this.nrTabeliMBP = Convert.ToInt32(dr["nr_tabeli"].ToString());
                this.dataKursu = DateTime.Parse(dr["data"].ToString());
                this.wartoscUSD = Convertions.DoubleMToR(dr["usd"].ToString());
                this.wartoscEURO = Convertions.DoubleMToR(dr["wartosc"].ToString());
            }
            else
            {
                this.nrTabeliMBP = -1;
            }
        }



        public static void ZmienKurs(DateTime data, double wartosc)
        {
            // Changes only the euro rate. The USD rate for that day stays as it was.
            DB.BD.SExNonQuery("UPDATE kurs_euro SET wartosc = '" + Convertions.ToStringMySql(wartosc.ToString()) + "' WHERE data ='" + data.Date.ToString("yyyy-MM-dd") + "'");
        }

        /// <summary>
        /// Funkcja zwraca miminalną datę z bazy. Jeżeli wystąpi błąd, lub baza nie zawiera wpisów zwraca 1 styczeń 0001r.
        /// </summary>
        /// <returns>Datę w formacie 1 stycznia 0001r.</returns>
        public static DateTime MinData()
        {
            try
            {

                string data = DB.BD.SExQueryS("SELECT MIN(data) FROM kurs_euro");
                // An empty result means the table has no rows, and 0001-01-01 is returned.
                if (data.Length > 0) return DateTime.Parse(data);
            }
            catch (Exception e)
            {
                MessageBox.Show("Wystąpił błąd Wczytywania minimalnej data kursu euro:\n\n" + e.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return new DateTime(1, 1, 1);
        }

        /// <summary>
        /// Zwraca maksymalną datę z wpisów w bazie. 
        /// W przypadku wystąpienia błędu, lub braku wpisów zwraca 1 styczeń 0001r.
        /// </summary>
        /// <returns>Datę w formacie 1 stycznia 0001r.</returns>
        public static DateTime MaxData()
        {
            try
            {
                string data = DB.BD.SExQueryS("SELECT MAX(data) FROM kurs_euro");
                // The result feeds WypelnijPustymi. 0001-01-01 there means no rows and triggers
                // the 2005 starting date.
                if (data.Length > 0) return DateTime.Parse(data);
            }
            catch (Exception e)
            {
                MessageBox.Show("Wystąpił błąd podczas usuwania wpisu:\n\n" + e.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return new DateTime(1, 1, 1);
        }

        /// <summary>
        /// Zwraca liczbę wpisów w bazie. Jeżeli wystąpi błąd zwraca -1.
        /// </summary>
        /// <returns>Liczbę wpisów w bazie.</returns>
        public static int LiczbaWpisow()
        {
            try
            {
                string ile = DB.BD.SExQueryS("SELECT COUNT(data) FROM kurs_euro");
                // COUNT never returns an empty string, so -1 comes only from an exception.
                if (ile.Length > 0) return Convert.ToInt32(ile);
            }
            catch (Exception e)
            {
                MessageBox.Show("Wystąpił błąd podczas usuwania wpisu:\n\n" + e.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return -1;
        }

        /// <summary>
        /// Wczytuje wszystkie dane dla konkretnego miesiąca. Wpisuje dodatkowe kolumny z przeliczoną kwotą (uznaniową)na złotówki. 
        /// Ustawia je jako tylko do odczytu. Przeliczenie następuje na podsatowie kursów z miesiąca podanego jako parametr.
        /// </summary>
        /// <param name="data">Data określająca miesiąc z którego mają być pobrane dane.</param>
        /// <returns>DataTable z wczytanymi danymi.</returns>
        public static DataTable LoadKursy(DateTime data)
        {
            // LIKE on "yyyy-MM-%" selects every day of the given month, for example "2015-03-%"
            // selects all of March 2015.
            DataTable dt = DB.BD.SExQueryDT("SELECT * FROM kurs_euro WHERE data LIKE('" + data.ToString("yyyy-MM") + "-%') ORDER BY data");

            DataTable dtNew = new DataTable();
            dtNew.Columns.Add("Lp.");
            dtNew.Columns.Add("Nr. Tabeli NBP");
            dtNew.Columns.Add("Data");
            dtNew.Columns.Add("Kurs EURO");
            dtNew.Columns.Add(" 5000 EU w PLN");
            dtNew.Columns.Add("10000 EU w PLN");
            dtNew.Columns.Add("15000 EU w PLN");

            dtNew.Columns[0].DataType = Type.GetType("System.Int32");
            dtNew.Columns[0].ReadOnly = true;

            dtNew.Columns[1].DataType = Type.GetType("System.Int32");
            dtNew.Columns[1].ReadOnly = true;

            dtNew.Columns[2].DataType = Type.GetType("System.DateTime");
            dtNew.Columns[2].ReadOnly = true;

            dtNew.Columns[3].DataType = Type.GetType("System.Double");
            // Only the euro rate column is editable. SaveKursy reads the edited value back from
            // column 3 and the date from column 2.
            dtNew.Columns[3].ReadOnly = false;

            dtNew.Columns[4].DataType = Type.GetType("System.Double");
            dtNew.Columns[4].ReadOnly = true;

            dtNew.Columns[5].DataType = Type.GetType("System.Double");
            dtNew.Columns[5].ReadOnly = true;

            dtNew.Columns[6].DataType = Type.GetType("System.Double");
            dtNew.Columns[6].ReadOnly = true;

            int Lp = 0;
            foreach (DataRow row in dt.Rows)
            {
                Lp++;
                DataRow newRow = dtNew.NewRow();

                newRow[0] = Lp;
                newRow[1] = Convert.ToInt32(row["nr_tabeli"].ToString());
                newRow[2] = DateTime.Parse(row["data"].ToString());
                newRow[3] = Convertions.DoubleMToR(row["wartosc"].ToString());
                // The converted amounts are computed once when the table is built. For a rate of
                // 4.25 they are 21250, 42500 and 63750. Editing column 3 afterwards does not
                // recompute them.
                newRow[4] = (Double)newRow[3] * 5000;
                newRow[5] = (Double)newRow[3] * 10000;
                newRow[6] = (Double)newRow[3] * 15000;

                dtNew.Rows.Add(newRow);
            }

            return dtNew;
        }

        public static Decimal Kurs(DateTime data, String valuta)
        {
            // If no row exists, Rows[0] throws, and the catch turns this into 0, which means "no
            // rate on that day".
            System.Data.DataSet ds = DataBaseEx.QueryDs("SELECT wartosc, usd FROM kurs_euro WHERE data LIKE('" + data.ToString("yyyy-MM-dd") + "')");
            try
            {
                Decimal Kwota = new Decimal();
                // Any currency name other than "USD" returns the euro rate.
                if (valuta == "USD")
                    Kwota = Convert.ToDecimal(Convertions.DoubleMToR(ds.Tables[0].Rows[0][1].ToString()));
                else
                    Kwota = Convert.ToDecimal(Convertions.DoubleMToR(ds.Tables[0].Rows[0][0].ToString()));

                return Kwota;
            }
            catch { }
            //brak kursu waluty w danym dniu...
            return 0.0M;
        }

        /// <summary>
        /// Zapisuje wszystkie zmiany kursy walut w podanej tabeli do bazy danych.
        /// </summary>
        /// <param name="tabKurs">Tablia z zatwierdzonymi zmianami kursów walut.</param>
        public static void SaveKursy(DataTable tabKurs)
        {
            String sql = "";
            // This new row is never added to the table. It is overwritten in the loop right away.
            DataRow dr = tabKurs.NewRow();

            for (int i = 0; i < tabKurs.Rows.Count; i++)
            {
                dr = tabKurs.Rows[i];

                // Rows without a date are skipped because the date is the key of the UPDATE.
                if (!(dr[2] == System.DBNull.Value))
                {
                    // A decimal comma is turned into a dot for MySQL. Only the euro value is
                    // written.
                    sql = "UPDATE kurs_euro SET wartosc = '" + dr[3].ToString().Replace(',', '.') + "' WHERE data LIKE('" + ((DateTime)dr[2]).ToString("yyyy-MM-dd") + "') ";
                    DB.BD.SExNonQuery(sql);
                }
            }
        }

        /// <summary>
        /// Dodaje kurs euro do bazy danych (tabela kurs_euro)
        /// </summary>
        /// <param name="nrTab">Numer tablei NBP</param>
        /// <param name="data">Data, któreko ma dotyczyć kurs.</param>
        /// <param name="wartosc">Wartosć kursu.</param>
        /// <param name="wartoscUsd">Wartosć kursu USD</param>
        public static void DodajDoBazy(int nrTab, DateTime data, double wartosc, double wartoscUsd)
        {
            String sql = "";
            // The values follow the table's column order: table number, date, euro, USD.
            sql = "INSERT INTO kurs_euro VALUES(" + nrTab.ToString() + ",'" + data.Date.ToString("yyyy-MM-dd") + "'," + Convertions.ToStringMySql(wartosc) + ", " + Convertions.ToStringMySql(wartoscUsd) + ")";
            DB.BD.SExNonQuery(sql);
        }

        /// <summary>
        /// Usuwa z bazy danych wpis o podanej dacie
        /// </summary>
        /// <param name="data">Data wpisu do usunięcia</param>
        public static void UsunZBazy(DateTime data)
        {
            try
            {
                DB.BD.SExNonQuery("DELETE FROM kurs_euro WHERE data='" + data.Date.ToString("yyyy-MM-dd") + "'");
            }
            catch (Exception e)
            {
                MessageBox.Show("Wystąpił błąd podczas usuwania wpisu:\n\n" + e.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Wypełnia tablicę z kursem euo licząc datami od końca ostatniego wpisu (lub od stycznia 2005r jeżeli brak wpisów) 
        /// po dzień dzisiejszy.
        /// </summary>
        public static void WypelnijPustymi()
        {

            try
            {
                DateTime Data = MaxData();
                // With an empty table, MaxData returns year 1, so filling starts from 2005-01-02
                // after the increment below.
                if (Data.Year < 2005) Data = new DateTime(2005, 1, 1);
                DateTime Koniec = DateTime.Now;

                // Starts the day after the last stored date so that no existing day is inserted
                // again.
                Data = Data.AddDays(1);

                for (; Data.Date <= Koniec.Date; Data = Data.AddDays(1))
                {
                    // Placeholder rows use table number 0 and rates of 0. Kurs then returns 0 for
                    // those days, as it does for missing ones.
                    DB.BD.SExNonQuery("INSERT INTO kurs_euro VALUES(0,'" + Data.Date.ToString("yyyy-MM-dd") + "',0,0)");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Wystąpił błąd podczas wypełniania kursu euro pustymi:\n\n" + e.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Usuwa z tabeli z kursami wszystko.
        /// </summary>
        public static void UsunWszystko()
        {
            try
            {
                // The condition nr_tabeli>=0 covers placeholder rows (0) and real ones. Rows with
                // a negative number would remain.
                DB.BD.SExNonQuery("DELETE FROM `kurs_euro` WHERE `nr_tabeli`>=0");
            }
            catch (Exception e)
            {
                MessageBox.Show("Wystąpił błąd podczas usuwania kursu euro:\n\n" + e.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


    }
}
