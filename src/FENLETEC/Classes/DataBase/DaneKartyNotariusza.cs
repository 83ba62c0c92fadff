using System;
using System.Data;
using FENLETEC.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Dane notariusza na karcie transakcji: data rejestracji i ustawienia karty usługodawcy
    /// (kolumny *_karty tabeli uslugodawca).
    /// </summary>
    public sealed class DaneKartyNotariusza
    {
        private long idUslugodawcy;
        private DateTime data;
        private string miejscowoscKarty = "";
        private string jednostkaKarty = "";
        private string obywatelstwoPWDKarty = "";
        private string krajPWDKarty = "";
        private string krajPWJDKarty = "";
        private string krajBKarty = "";

        /// <summary>
        /// Data rejestracji transakcji; dzisiejsza, gdy karta jeszcze jej nie ma.
        /// </summary>
        public DateTime Data
        {
            get { return data; }
        }

        public DaneKartyNotariusza()
        {
            data = DateTime.Today;
        }

        /// <summary>
        /// Czyta ustawienia karty usługodawcy; data DateTime.MinValue oznacza dzisiejszą.
        /// </summary>
        public void Load(DateTime dataRejestracji, long idUslugodawcy)
        {
            this.idUslugodawcy = idUslugodawcy;
            data = dataRejestracji == DateTime.MinValue ? DateTime.Today : dataRejestracji.Date;
            DataTable dt = BD.SExQueryDTs(new Queries("SELECT miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty FROM uslugodawca WHERE id_uslugodawcy=@notariusz_id").Parametr("@notariusz_id", idUslugodawcy))[0];
            if (dt.Rows.Count == 0)
                return;
            DataRow r = dt.Rows[0];
            miejscowoscKarty = r["miejscowosc_karty"].ToString();
            jednostkaKarty = r["jednostka_karty"].ToString();
            obywatelstwoPWDKarty = r["obywatelstwo_pwd_karty"].ToString();
            krajPWDKarty = r["kraj_pwd_karty"].ToString();
            krajPWJDKarty = r["kraj_pwjd_karty"].ToString();
            krajBKarty = r["kraj_b_karty"].ToString();
        }

        /// <summary>
        /// Zapisuje ustawienia karty usługodawcy od razu.
        /// </summary>
        public void Save()
        {
            BD.SExNonQuery(new Queries("UPDATE uslugodawca SET miejscowosc_karty=@miejscowosc, jednostka_karty=@jednostka, obywatelstwo_pwd_karty=@obywatelstwo, kraj_pwd_karty=@kraj_pwd, kraj_pwjd_karty=@kraj_pwjd, kraj_b_karty=@kraj_b WHERE id_uslugodawcy=@notariusz_id")
                .Parametr("@miejscowosc", miejscowoscKarty)
                .Parametr("@jednostka", jednostkaKarty)
                .Parametr("@obywatelstwo", obywatelstwoPWDKarty)
                .Parametr("@kraj_pwd", krajPWDKarty)
                .Parametr("@kraj_pwjd", krajPWJDKarty)
                .Parametr("@kraj_b", krajBKarty)
                .Parametr("@notariusz_id", idUslugodawcy));
        }
    }
}
