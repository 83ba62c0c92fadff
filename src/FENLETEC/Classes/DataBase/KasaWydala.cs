using System;
using System.Data;
using FENLETEC.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Kasa wydała: jeden dowód wypłaty (KW) w tabeli kw, w układzie tabeli kp.
    /// </summary>
    public sealed class KasaWydala
    {
        private long id;
        private long idUslugodawcy;
        private long idRaportu;
        private long idKlienta;
        private string numerDokumentu = "";
        private DateTime data = DateTime.Now;
        private string uwagi = "";

        public long Id { get { return id; } }
        public long IdUslugodawcy { get { return idUslugodawcy; } set { idUslugodawcy = value; } }
        public long IdRaportu { get { return idRaportu; } }
        public long IdKlienta { get { return idKlienta; } set { idKlienta = value; } }
        public string NumerDokumentu { get { return numerDokumentu; } }
        public DateTime Data { get { return data; } }
        public string Uwagi { get { return uwagi; } set { uwagi = value; } }

        /// <summary>
        /// Nowy KW dostaje od razu kolejne id, bieżący raport kasowy i kolejny numer w roku;
        /// zapisany KW poprawia swój wiersz.
        /// </summary>
        public Queries Save()
        {
            if (id != 0)
                return new Queries("UPDATE kw SET id_uslugodawcy=@kw_uslugodawca, id_klienta=@kw_klient, uwagi=@kw_uwagi WHERE id_kw=@kw_id")
                    .Parametr("@kw_uslugodawca", idUslugodawcy).Parametr("@kw_klient", idKlienta).Parametr("@kw_uwagi", uwagi).Parametr("@kw_id", id);
            id = Convert.ToInt64(BD.SExQueryS("SELECT IFNULL(MAX(id_kw),0)+1 FROM kw"));
            return new Queries("SELECT @kw_raport:=MAX(id_raportu) FROM raport_kasowy",
                "SELECT @kw_numer:=CONCAT(IFNULL(MAX(CAST(SUBSTRING_INDEX(numer_dokumentu,'/',1) AS UNSIGNED)),0)+1,'/',YEAR(CURDATE())) FROM kw WHERE numer_dokumentu LIKE CONCAT('%/',YEAR(CURDATE()))",
                "INSERT INTO kw (id_kw, id_uslugodawcy, id_raportu, id_klienta, numer_dokumentu, data, uwagi) VALUES (@kw_id, @kw_uslugodawca, @kw_raport, @kw_klient, @kw_numer, NOW(), @kw_uwagi)")
                .Parametr("@kw_id", id).Parametr("@kw_uslugodawca", idUslugodawcy).Parametr("@kw_klient", idKlienta).Parametr("@kw_uwagi", uwagi);
        }

        public static KasaWydala Create(long id)
        {
            DataTable dt = BD.SExQueryDTs(new Queries("SELECT id_kw, id_uslugodawcy, id_raportu, id_klienta, numer_dokumentu, data, uwagi FROM kw WHERE id_kw=@kw_id").Parametr("@kw_id", id))[0];
            if (dt.Rows.Count == 0)
                throw new Exception("KasaWydala: Brak id_kw = " + id.ToString() + " w tabeli kw.");
            DataRow r = dt.Rows[0];
            KasaWydala kw = new KasaWydala();
            kw.id = Convert.ToInt64(r["id_kw"]);
            kw.idUslugodawcy = Convert.ToInt64(r["id_uslugodawcy"]);
            kw.idRaportu = r["id_raportu"] == DBNull.Value ? 0 : Convert.ToInt64(r["id_raportu"]);
            kw.idKlienta = Convert.ToInt64(r["id_klienta"]);
            kw.numerDokumentu = r["numer_dokumentu"].ToString();
            kw.data = Convert.ToDateTime(r["data"]);
            kw.uwagi = r["uwagi"].ToString();
            return kw;
        }
    }
}
