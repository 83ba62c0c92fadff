/*
 * Holds one contact person of a service provider in memory, turns it into parameterized statements
 * on osoba_giif, and can read one person back by id. Callers edit the settable fields, then take
 * the Queries objects from DeleteQuery and InsertQuery and run them elsewhere, since neither
 * method executes anything. Create is the only member that reads the database, and it runs its
 * select at once.
 */
using System;
using System.Data;
using FENLETEC.DB;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Osoba do kontaktu z GIIF usługodawcy (tabela osoba_giif).
    /// </summary>
    public sealed class OsobaGIIF
    {
        /// <summary>
        /// Set only through the constructor because there is no setter, so the id a person was
        /// loaded or built with is the id InsertQuery writes.
        /// </summary>
        private long idOsoby;
        private long idUslugodawcy;
        private string imie;
        private string nazwisko;
        private string stanowisko;
        private string telefon;
        private string faks;
        private string telefonKomorkowy;
        private string email;

        /// <summary>
        /// Fills ids with 0 and text with empty strings rather than nulls, so no text parameter of
        /// InsertQuery is null for a fresh person.
        /// </summary>
        public OsobaGIIF()
            : this(0, 0, "", "", "", "", "", "", "")
        {
        }

        public OsobaGIIF(long idOsoby, long idUslugodawcy, string imie, string nazwisko, string stanowisko, string telefon, string faks, string telefonKomorkowy, string email)
        {
            this.idOsoby = idOsoby;
            this.idUslugodawcy = idUslugodawcy;
            this.imie = imie;
            this.nazwisko = nazwisko;
            this.stanowisko = stanowisko;
            this.telefon = telefon;
            this.faks = faks;
            this.telefonKomorkowy = telefonKomorkowy;
            this.email = email;
        }

        public long IdOsoby
        {
            get { return idOsoby; }
        }

        /// <summary>
        /// Unlike IdOsoby this is settable, and DeleteQuery and InsertQuery each read the current
        /// value when called, so changing it between the two calls makes them target different
        /// providers.
        /// </summary>
        public long IdUslugodawcy
        {
            get { return idUslugodawcy; }
            set { idUslugodawcy = value; }
        }

        public string Imie
        {
            get { return imie; }
            set { imie = value; }
        }

        public string Nazwisko
        {
            get { return nazwisko; }
            set { nazwisko = value; }
        }

        public string Stanowisko
        {
            get { return stanowisko; }
            set { stanowisko = value; }
        }

        public string Telefon
        {
            get { return telefon; }
            set { telefon = value; }
        }

        public string Faks
        {
            get { return faks; }
            set { faks = value; }
        }

        public string TelefonKomorkowy
        {
            get { return telefonKomorkowy; }
            set { telefonKomorkowy = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        /// <summary>
        /// Usuwa wszystkie osoby usługodawcy, tak że jego osoby zapisuje się od nowa.
        /// </summary>
        public Queries DeleteQuery()
        {
            return new Queries("DELETE FROM osoba_giif WHERE id_uslugodawcy=@id_uslugodawcy").Parametr("@id_uslugodawcy", idUslugodawcy);
        }

        /// <summary>
        /// Wstawia osobę z jej id (karty transakcji wskazują ją po id_osoby); nowa osoba (id 0)
        /// dostaje kolejne id.
        /// </summary>
        public Queries InsertQuery()
        {
            // Binds every field as its own parameter in column order, idOsoby included as stored,
            // so a person built by the parameterless constructor is sent with id 0.
            return new Queries("INSERT INTO osoba_giif (id_osoby, id_uslugodawcy, imie, nazwisko, stanowisko, telefon, faks, telefon_komorkowy, email) VALUES (@id_osoby, @id_uslugodawcy, @imie, @nazwisko, @stanowisko, @telefon, @faks, @telefon_komorkowy, @email)")
                .Parametr("@id_osoby", idOsoby)
                .Parametr("@id_uslugodawcy", idUslugodawcy)
                .Parametr("@imie", imie)
                .Parametr("@nazwisko", nazwisko)
                .Parametr("@stanowisko", stanowisko)
                .Parametr("@telefon", telefon)
                .Parametr("@faks", faks)
                .Parametr("@telefon_komorkowy", telefonKomorkowy)
                .Parametr("@email", email);
        }

        /// <summary>
        /// Osoba o podanym id; pusta osoba, gdy takiej nie ma.
        /// </summary>
        public static OsobaGIIF Create(long idOsoby)
        {
            // Takes the first table of the result and, when it has no rows, falls back to the
            // parameterless constructor, so an IdOsoby of 0 is how a caller tells a miss.
            DataTable dt = BD.SExQueryDTs(new Queries("SELECT id_osoby, id_uslugodawcy, imie, nazwisko, stanowisko, telefon, faks, telefon_komorkowy, email FROM osoba_giif WHERE id_osoby=@id_osoby").Parametr("@id_osoby", idOsoby))[0];
            if (dt.Rows.Count == 0)
                return new OsobaGIIF();
            DataRow r = dt.Rows[0];
            // NULL text columns become empty strings because DBNull.ToString() returns an empty
            // string, while a NULL in id_osoby or id_uslugodawcy makes Convert.ToInt64 throw.
            return new OsobaGIIF(Convert.ToInt64(r["id_osoby"]), Convert.ToInt64(r["id_uslugodawcy"]), r["imie"].ToString(), r["nazwisko"].ToString(), r["stanowisko"].ToString(), r["telefon"].ToString(), r["faks"].ToString(), r["telefon_komorkowy"].ToString(), r["email"].ToString());
        }
    }
}
