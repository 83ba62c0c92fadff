using System;
using System.Data;
using FENLETEC.DB;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Zapis, zmiana i usuwanie jednej stawki podatku w tabeli podatek_stawki. Zapytania sa
    /// tekstem, bo lista PodatekStawkiDBLista sklada je w jedna paczke.
    /// </summary>
    public class PodatekStawkiDaneDB : FENLETEC.Classes.BasicData.Bazowe.IDaneDBBase
    {
        public PodatekStawkiDane Dane;

        public PodatekStawkiDaneDB() { Dane = new PodatekStawkiDane(); }

        public PodatekStawkiDaneDB(PodatekStawkiDane dane) { Dane = dane; }

        /// <summary>
        /// Wiersz z kolumnami id_stawki, stawka, nazwa_skr, nazwa, aktywna.
        /// </summary>
        public void Read(DataRow r)
        {
            Dane.IdStawki = Convert.ToInt32(r["id_stawki"].ToString());
            Dane.Stawka = Convertions.DoubleMToR(r["stawka"].ToString());
            Dane.NazwaSkr = r["nazwa_skr"].ToString();
            Dane.Nazwa = r["nazwa"].ToString();
            Dane.Aktywna = r["aktywna"].ToString() == "Y";
        }

        /// <summary>
        /// Stawki nie usuwa sie, gdy uzywa jej opłata czynnosci albo pozycja faktury.
        /// </summary>
        public bool CanDelete()
        {
            if (Dane.IdStawki <= 0)
                return false;
            DataTable dt = BD.SExQueryDTs(new Queries("SELECT (SELECT COUNT(*) FROM oplata WHERE id_stawki=@id_stawki) + (SELECT COUNT(*) FROM powiazanie_czynnosc_faktura WHERE id_stawki=@id_stawki)")
                .Parametr("@id_stawki", Dane.IdStawki))[0];
            return Convert.ToInt64(dt.Rows[0][0]) == 0;
        }

        public string UpdateQuery()
        {
            return "UPDATE podatek_stawki SET stawka=" + Convertions.ToStringMySql(Dane.Stawka) +
                ", nazwa_skr='" + Convertions.StringToMysqlString(Dane.NazwaSkr) +
                "', nazwa='" + Convertions.StringToMysqlString(Dane.Nazwa) +
                "', aktywna='" + (Dane.Aktywna ? "Y" : "N") + "' WHERE id_stawki=" + Dane.IdStawki + ";";
        }

        public string InsertQuery()
        {
            return "INSERT INTO podatek_stawki (stawka, nazwa_skr, nazwa, aktywna) VALUES(" + Convertions.ToStringMySql(Dane.Stawka) +
                ", '" + Convertions.StringToMysqlString(Dane.NazwaSkr) + "', '" + Convertions.StringToMysqlString(Dane.Nazwa) +
                "', '" + (Dane.Aktywna ? "Y" : "N") + "');";
        }

        public string DeleteQuery()
        {
            return "DELETE FROM podatek_stawki WHERE id_stawki=" + Dane.IdStawki + ";";
        }

        /// <summary>
        /// 0 po zmianie istniejacej stawki, 1 po dodaniu nowej.
        /// </summary>
        public int Save()
        {
            if (Dane.IdStawki > 0)
            {
                BD.SExNonQuery(UpdateQuery());
                return 0;
            }
            BD.SExNonQuery(InsertQuery());
            return 1;
        }

        /// <summary>
        /// 1 po usunieciu, 0 gdy stawka jest w uzyciu.
        /// </summary>
        public int Delete()
        {
            if (!CanDelete())
                return 0;
            BD.SExNonQuery(DeleteQuery());
            return 1;
        }
    }
}
