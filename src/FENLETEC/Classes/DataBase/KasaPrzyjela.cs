/*
 * Holds one row of the kp table. The constructors and the two Create factories fill it, and Save
 * turns it into SQL statements that the caller runs. An id of 0 marks a record that is not yet
 * stored: Save gives it the next id and builds an INSERT, and otherwise it builds an UPDATE. On
 * insert the database fills in the report id, the document number and the date, and afterwards
 * only the service provider, the client and the remarks can change.
 */
using System;
using System.Data;
using FENLETEC.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Kasa przyjęła...
    /// </summary>
    public sealed class KasaPrzyjela
    {
        #region Private fields

        /// <summary>
        /// Zero means the row is not stored yet; Save replaces it with MAX(id_kp)+1 as soon as it
        /// is called.
        /// </summary>
        private Int64 id;
        private Int64 idUslugodawcy;
        private Int64 idRaportu;
        private Int64 idKlienta;
        private string numerDokumentu;
        private DateTime data;
        private string uwagi;

        #endregion

        #region Properties

        public Int64 Id { get { return id; } }
        public Int64 IdUslugodawcy { get { return idUslugodawcy; } set { idUslugodawcy = value; } }
        public Int64 IdRaportu { get { return idRaportu; } }
        public Int64 IdKlienta { get { return idKlienta; } set { idKlienta = value; } }
        public string NumerDokumentu { get { return numerDokumentu; } }
        public DateTime Data { get { return data; } }
        public string Uwagi { get { return uwagi; } set { uwagi = value; } }

        #endregion

        #region C'tors

        /// <summary>
        /// The local date is only a placeholder, since the INSERT writes NOW() from the server.
        /// </summary>
        public KasaPrzyjela()
            : this(0, 0, 0, 0, "", DateTime.Now, "")
        { }

        public KasaPrzyjela(Int64 id, Int64 idUslugodawcy, Int64 idRaportu, Int64 idKlienta, string numerDokumentu, DateTime data, string uwagi)
        {
            this.id = id;
            this.idUslugodawcy = idUslugodawcy;
            this.idRaportu = idRaportu;
            this.idKlienta = idKlienta;
            this.numerDokumentu = numerDokumentu;
            this.data = data;
            this.uwagi = uwagi;
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            return "Dane kwitu KP:" +
                "\n\n" +
                "Id KP: " + id.ToString() + "\n" +
                "Id usługodawcy: " + idUslugodawcy.ToString() + "\n" +
                "Id raportu: " + idRaportu.ToString() + "\n" +
                "Id klienta: " + idKlienta.ToString() + "\n" +
                "Numer kwitu KP: " + numerDokumentu + "\n" +
                "Data i czas zapisania KP: " + data.ToString() + "\n" +
                "Uwagi: " + uwagi;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only the id lookup runs here; nothing is written until the caller executes the returned
        /// Queries, and a second Save on the same object yields an UPDATE.
        /// </summary>
        public Queries Save()
        {
            if (id == 0)
            {
                // Nowy KP dostaje od razu kolejne id, żeby jego pozycje wskazywały ten wiersz.
                id = Convert.ToInt64(BD.SExQueryS("SELECT IFNULL(MAX(id_kp),0)+1 FROM kp"));
                return Save(true);
            }
            else
                return Save(false);
        }

        private Queries Save(bool insert)
        {
            if (insert)
            {
                Queries q = new Queries();
                // @a takes the newest cash report id, which attaches the row to the latest report.
                q.Add("SELECT @a:=MAX(id_raportu) FROM raport_kasowy");
                // @b takes the largest number before the slash among this year's numbers, adds one
                // and appends a slash and the year, so a highest of 7 gives 8; with no numbers yet
                // it starts at 1.
                q.Add("SELECT @b:=CONCAT(IFNULL(MAX(CAST(SUBSTRING_INDEX(numer_dokumentu,'/',1) AS UNSIGNED)),0)+1,'/',YEAR(CURDATE())) FROM kp WHERE numer_dokumentu LIKE CONCAT('%/',YEAR(CURDATE()))");
                // Backslashes are doubled before quotes are escaped, because the other order would
                // double each backslash added for a quote; @a and @b must be set by the two
                // statements above.
                q.Add("INSERT INTO kp VALUES('" + id.ToString() + "','" + idUslugodawcy.ToString() + "',@a,'" + idKlienta.ToString() + "',@b,NOW(),'" + uwagi.Replace("\\", "\\\\").Replace("'", "\\'") + "')");
                return q;
            }
            else
            {
                // Only the three settable fields are written; the report, number and date never
                // change through this path.
                return new Queries("UPDATE kp SET id_uslugodawcy='" + idUslugodawcy.ToString() + "', id_klienta='" + idKlienta.ToString() + "', uwagi='" + uwagi.Replace("\\", "\\\\").Replace("'", "\\'") + "' WHERE id_kp='" + id.ToString() + "'");
            }
        }

        public static KasaPrzyjela Create(DataRow reader)
        {
            try
            {
                // A NULL id_raportu becomes 0, while the other columns are parsed from text and
                // throw when empty.
                return new KasaPrzyjela(Convert.ToInt64(reader["id_kp"].ToString()), Convert.ToInt64(reader["id_uslugodawcy"].ToString()), reader["id_raportu"] == DBNull.Value ? 0 : Convert.ToInt64(reader["id_raportu"]),
                    Convert.ToInt64(reader["id_klienta"].ToString()), reader["numer_dokumentu"].ToString(), DateTime.Parse(reader["data"].ToString()),
                    reader["uwagi"].ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static KasaPrzyjela Create(Int64 id)
        {
            try
            {
                KasaPrzyjela kp;
                DataTable reader = BD.SExQueryDT("SELECT id_kp, id_uslugodawcy, id_raportu, id_klienta, numer_dokumentu, data, uwagi FROM kp WHERE id_kp='" + id.ToString() + "'");
                // A missing id throws rather than returning null.
                if (reader.Rows.Count > 0)
                    kp = KasaPrzyjela.Create(reader.Rows[0]);
                else
                    throw new Exception("KasaPrzyjela: Brak id_kp = " + id.ToString() + " w tabeli kp.");

                return kp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
