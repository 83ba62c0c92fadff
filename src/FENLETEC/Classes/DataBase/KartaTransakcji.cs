using System;
using System.Data;
using FENLETEC.DataBase;
using FENLETEC.DB;
using FENLETEC.Classes.BasicData;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Karta transakcji GIIF czynności (tabela karta_transakcji).
    /// </summary>
    public sealed class KartaTransakcji
    {
        #region Private fields

        private long idKarty;
        private long idCzynnosci;
        private long idOsoby;
        private int status;
        private DateTime dataRejestracjiTransakcji;
        private string transmisja;
        private bool wydruk;
        private TypPlikuGiiF typXml;
        private int idKodTransakcji2;

        #endregion

        #region Properties

        public long IdKarty { get { return idKarty; } set { idKarty = value; } }
        public long IdCzynnosci { get { return idCzynnosci; } set { idCzynnosci = value; } }
        public long IdOsoby { get { return idOsoby; } set { idOsoby = value; } }
        /// <summary>
        /// 0: karta nowa, jeszcze bez danych notariusza.
        /// </summary>
        public int Status { get { return status; } set { status = value; } }
        /// <summary>
        /// DateTime.MinValue: brak daty (NULL w bazie).
        /// </summary>
        public DateTime DataRejestracjiTransakcji { get { return dataRejestracjiTransakcji; } set { dataRejestracjiTransakcji = value; } }
        public string Transmisja { get { return transmisja; } set { transmisja = value; } }
        public bool Wydruk { get { return wydruk; } set { wydruk = value; } }
        public TypPlikuGiiF TypXml { get { return typXml; } set { typXml = value; } }
        /// <summary>
        /// Rodzaj transakcji: ID z listy KodyRodzaju2.
        /// </summary>
        public int IdKodTransakcji2 { get { return idKodTransakcji2; } set { idKodTransakcji2 = value; } }

        #endregion

        #region C'tors

        public KartaTransakcji()
            : this(0, 0, 0, 0, DateTime.MinValue, "", false, TypPlikuGiiF.Brak, (int)EKodRodzaju.Brak)
        { }

        public KartaTransakcji(long idKarty, long idCzynnosci, long idOsoby, int status, DateTime dataRejestracjiTransakcji, string transmisja, bool wydruk, TypPlikuGiiF typXml, int idKodTransakcji2)
        {
            this.idKarty = idKarty;
            this.idCzynnosci = idCzynnosci;
            this.idOsoby = idOsoby;
            this.status = status;
            this.dataRejestracjiTransakcji = dataRejestracjiTransakcji;
            this.transmisja = transmisja;
            this.wydruk = wydruk;
            this.typXml = typXml;
            this.idKodTransakcji2 = idKodTransakcji2;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Zapis bez danych notariusza: nowa karta dostaje kolejne id z Ostatnie_id i jest
        /// wstawiana, inna uaktualniana.
        /// </summary>
        public Queries Save(OstatnieId last, bool nowa)
        {
            if (!nowa)
                return Zapytanie("UPDATE karta_transakcji SET id_czynnosci=@karta_id_czynnosci, id_osoby=@karta_id_osoby, status=@karta_status, data_rejestracji_transakcji=@karta_data, transmisja=@karta_transmisja, wydruk=@karta_wydruk, typ_xml=@karta_typ_xml, id_kod_transakcji2=@karta_id_kod WHERE id_karty=@karta_id_karty");

            idKarty = last.IdKarty;
            last.IdKarty++;
            return Zapytanie("INSERT INTO karta_transakcji (id_karty, id_czynnosci, id_osoby, status, data_rejestracji_transakcji, transmisja, wydruk, typ_xml, id_kod_transakcji2) VALUES (@karta_id_karty, @karta_id_czynnosci, @karta_id_osoby, @karta_status, @karta_data, @karta_transmisja, @karta_wydruk, @karta_typ_xml, @karta_id_kod)");
        }

        /// <summary>
        /// Zapis z danymi notariusza: karta bez daty rejestracji dostaje datę z danych notariusza.
        /// </summary>
        public Queries Save(OstatnieId last, DaneKartyNotariusza karta)
        {
            if (dataRejestracjiTransakcji == DateTime.MinValue)
                dataRejestracjiTransakcji = karta.Data;
            return Save(last, idKarty == 0);
        }

        public Queries Delete()
        {
            return new Queries("DELETE FROM karta_transakcji WHERE id_karty=@karta_id_karty").Parametr("@karta_id_karty", idKarty);
        }

        private Queries Zapytanie(string zapytanie)
        {
            return new Queries(zapytanie)
                .Parametr("@karta_id_karty", idKarty)
                .Parametr("@karta_id_czynnosci", idCzynnosci)
                .Parametr("@karta_id_osoby", idOsoby)
                .Parametr("@karta_status", status)
                .Parametr("@karta_data", dataRejestracjiTransakcji == DateTime.MinValue ? (object)DBNull.Value : dataRejestracjiTransakcji.Date)
                .Parametr("@karta_transmisja", transmisja)
                .Parametr("@karta_wydruk", wydruk ? "Y" : "N")
                .Parametr("@karta_typ_xml", typXml.ToString())
                .Parametr("@karta_id_kod", idKodTransakcji2);
        }

        /// <summary>
        /// Karta o podanym id; pusta karta (id 0), gdy takiej nie ma.
        /// </summary>
        public static KartaTransakcji Create(long id)
        {
            DataTable dt = BD.SExQueryDTs(new Queries("SELECT id_karty, id_czynnosci, id_osoby, status, data_rejestracji_transakcji, transmisja, wydruk, typ_xml, id_kod_transakcji2 FROM karta_transakcji WHERE id_karty=@karta_id_karty").Parametr("@karta_id_karty", id))[0];
            if (dt.Rows.Count == 0)
                return new KartaTransakcji();
            DataRow r = dt.Rows[0];
            return new KartaTransakcji(Convert.ToInt64(r["id_karty"]), Convert.ToInt64(r["id_czynnosci"]), Convert.ToInt64(r["id_osoby"]), Convert.ToInt32(r["status"]),
                Convertions.DateMToR(r["data_rejestracji_transakcji"].ToString()), r["transmisja"].ToString(), r["wydruk"].ToString() == "Y",
                Convertions.ToEnum<TypPlikuGiiF>(r["typ_xml"].ToString()), Convert.ToInt32(r["id_kod_transakcji2"]));
        }

        #endregion
    }
}
