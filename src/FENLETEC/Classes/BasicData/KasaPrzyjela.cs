/*
 * Holds a cash receipt with its client, a provider and its invoice entries, and turns it into SQL
 * or loads it back. Save collects the client's queries, then the receipt's own, then replaces the
 * receipt's rows in powiazanie_kasa_faktura. It returns that batch without running it. Create
 * reads the receipt, its client when one is set, and the link rows in id order. The receipt's
 * client id is the state both sides share: Save copies it in and Create follows it out.
 */
using System;
using System.Collections;
using System.Data;

using FENLETEC.DB;
using FENLETEC.DataBase;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.BasicData
{
    public class KasaPrzyjela
    {
        #region Pola

        /// <summary>
        /// Receipt row data; its IdKlienta is the link to the client that Create follows.
        /// </summary>
        private FENLETEC.Classes.DataBase.KasaPrzyjela dane;
        private KlientKasa klient;
        /// <summary>
        /// Stays null from the parameterless constructor, and neither Save nor Create reads or sets
        /// it.
        /// </summary>
        private Uslugodawca uslugodawca;
        /// <summary>
        /// Save casts every element to WpisKP, so any other type stored here makes the loop throw.
        /// </summary>
        private ArrayList wpisy;

        #endregion

        #region Właściwości

        public FENLETEC.Classes.DataBase.KasaPrzyjela Dane
        {
            get { return dane; }
            set { dane = value; }
        }
        public KlientKasa Klient
        {
            get { return klient; }
            set { klient = value; }
        }
        public Uslugodawca Uslugodawca
        {
            get { return uslugodawca; }
            set { uslugodawca = value; }
        }
        public ArrayList Wpisy
        {
            get { return wpisy; }
            set { wpisy = value; }
        }

        #endregion

        #region Konstruktory klasy

        /// <summary>
        /// Starts with fresh receipt data, a fresh client, no provider and an empty entry list, so
        /// Create can fill it in place.
        /// </summary>
        public KasaPrzyjela() : this(new FENLETEC.Classes.DataBase.KasaPrzyjela(), new KlientKasa(), null, new ArrayList()) { }

        public KasaPrzyjela(FENLETEC.Classes.DataBase.KasaPrzyjela dane, KlientKasa klient, Uslugodawca uslugodawca, ArrayList wpisy)
        {
            this.dane = dane;
            this.klient = klient;
            this.uslugodawca = uslugodawca;
            this.wpisy = wpisy;
        }

        #endregion

        #region Metody publiczne

        /// <summary>
        /// Zapisuje do tabeli dane raportu kasowego.
        /// </summary>
        public Queries Save(OstatnieId last)
        {
            try
            {
                Queries queries = new Queries();

                // The client goes first, so that a new client's id reaches the receipt's row.
                queries.AddRange(klient.Save(last));
                // The receipt row takes the client's id as it stands after the client's own Save.
                dane.IdKlienta = klient.IdKlienta;
                queries.AddRange(dane.Save());
                // Old links are deleted first, so the insert below replaces the whole set rather
                // than adding to it; with no entries the receipt ends up with no links.
                queries.Add("DELETE FROM powiazanie_kasa_faktura WHERE id_kp='" + dane.Id + "'");
                string query = @"INSERT INTO powiazanie_kasa_faktura VALUES ";
                foreach (WpisKP item in wpisy)
                {
                    // Backslashes and single quotes are doubled so the title stays inside its
                    // quoted literal, e.g. it's becomes it''s; a null title is written as an empty
                    // string.
                    string tytul = (item.tytul ?? "").Replace("\\", "\\\\").Replace("'", "''");
                    // The values follow the table's column order with no column list: link id,
                    // receipt id, invoice id, title, value. Each tuple ends with ", ".
                    query += @"('','" + dane.Id + "','" + item.idFaktury + "','" + tytul + "','" + Convertions.ToStringMySql(item.wartosc) + "'), ";
                }
                // Substring cuts the last ", ", so two entries give "... VALUES (...), (...)";
                // with no entries the bare INSERT is never added.
                if (wpisy.Count > 0) queries.Add(query.Substring(0, query.Length - 2));

                return queries;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Metody statyczne

        /// <summary>
        /// Pobiera z tabeli dane kasy przyjętej i jej identyfikatory.
        /// </summary>
        /// <param name="id">Identyfikator wyszukiwanej kasy</param>
        public static KasaPrzyjela Create(long id)
        {
            try
            {
                KasaPrzyjela k = new KasaPrzyjela();

                k.Dane = FENLETEC.Classes.DataBase.KasaPrzyjela.Create(id);
                // With a client id of 0 the default KlientKasa from the constructor stays in
                // place.
                if (k.Dane.IdKlienta != 0) k.Klient = KlientKasa.Create(k.Dane.IdKlienta);
                
                // Ordering by the auto-increment id returns the entries in the order their rows
                // were inserted.
                DataTable dt = BD.SExQueryDT("SELECT id_powiazania, id_kp, id_faktury, tytul_wplaty, wartosc FROM powiazanie_kasa_faktura WHERE id_kp='" + k.Dane.Id + "' ORDER BY id_powiazania");
                WpisKP item;
                foreach (DataRow dr in dt.Rows)
                {
                    item = new WpisKP();

                    item.idPowiazania = Convert.ToInt64(dr["id_powiazania"].ToString());
                    item.idKP = Convert.ToInt64(dr["id_kp"].ToString());
                    item.idFaktury = Convert.ToInt64(dr["id_faktury"].ToString());
                    item.tytul = dr["tytul_wplaty"].ToString();
                    item.wartosc = Convert.ToDouble(dr["wartosc"].ToString());
                    // numerFaktury gets the invoice id as text, not a number looked up from the
                    // invoice.
                    item.numerFaktury = dr["id_faktury"].ToString();

                    k.wpisy.Add(item);
                }

                return k;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }

    /// <summary>
    /// Reprezentuje pojedynczą pozycję kasy przyjętej.
    /// </summary>
    class WpisKP
    {
        /// <summary>
        /// idPowiazania and idKP are filled only by Create; Save writes neither and uses the
        /// receipt's Id for the link instead.
        /// </summary>
        public long idPowiazania;
        public long idKP;
        public long idFaktury;
        public string tytul;
        public double wartosc;
        public string numerFaktury;

        #region Konstruktory klasy
        
        /// <summary>
        /// Defaults to zeros and empty strings, so tytul is non-null unless a caller sets it to
        /// null.
        /// </summary>
        public WpisKP() : this(0, 0, 0, "", 0.00, "") { }
        public WpisKP(long idPowiazania, long idKP, long idFaktury, string tytul, double wartosc, string numerFaktury)
        {
            this.idPowiazania = idPowiazania;
            this.idKP = idKP;
            this.idFaktury = idFaktury;
            this.tytul = tytul;
            this.wartosc = wartosc;
            this.numerFaktury = numerFaktury;
        }

        #endregion
    }
}
