using System.Data;
using FENLETEC.DataBase;
using FENLETEC.DB;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Klient zapisany przy czynności (tabela Klient_archiwum): dane klienta z chwili czynności.
    /// </summary>
    public sealed class KlientArchiwum : Klient
    {
        public KlientArchiwum() { }

        public KlientArchiwum(KlientArchiwum klient, bool same) : base(klient, same) { }

        public KlientArchiwum(long id, string typ, string imie, string nazwisko, string nazwa, string ulica, string numerDomu, string numerLokalu,
            string kodPocztowy, string miejscowosc, string kraj, string obywatelstwo, string mail, int rodzaj, string tel, string fax, string nip,
            string pesel, string regon, string rodzajDokumentu, string numerDokumentu, string numerKonta, string numerRejestruSadowego,
            string numerSwift, string opis, string dodatkoweInformacje, string komentarz, string walidacja)
        {
            w = new object[] { id, typ, imie, nazwisko, nazwa, ulica, numerDomu, numerLokalu, kodPocztowy, miejscowosc, kraj, obywatelstwo, mail, rodzaj,
                tel, fax, nip, pesel, regon, rodzajDokumentu, numerDokumentu, numerKonta, numerRejestruSadowego, numerSwift, opis, dodatkoweInformacje,
                komentarz, walidacja };
        }

        /// <summary>
        /// Nowy klient dostaje id z licznika id_klienta_archiwum.
        /// </summary>
        public override Queries Save(OstatnieId last)
        {
            if (IdKlienta == 0)
            {
                IdKlienta = last.IdKlientaArchiwum;
                last.UpdateIdKlientaArchiwum();
            }
            return Zapytanie("Klient_archiwum");
        }

        public static new KlientArchiwum Create(DataRow reader)
        {
            KlientArchiwum k = new KlientArchiwum();
            k.w = Wartosci(reader);
            return k;
        }

        /// <summary>
        /// Klient archiwum o danym id albo null, gdy go nie ma.
        /// </summary>
        public static KlientArchiwum Create(long id)
        {
            DataTable dt = BD.SExQueryDTs(new Queries("SELECT " + string.Join(", ", Kolumny) + " FROM Klient_archiwum WHERE id_klienta=@id").Parametr("@id", id))[0];
            if (dt.Rows.Count > 0)
                return Create(dt.Rows[0]);
            return null;
        }
    }
}
