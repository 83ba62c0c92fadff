/*
 * Represents one statistical kind read from a joined row, with the flag saying whether it is the
 * leading kind for a given activity, and builds the row that links it to that activity. Identity
 * rests on the id alone, so Equals, GetHashCode and list lookups ignore number, name, status and
 * the flag.
 */
using System;
using System.Data;
using FENLETEC.Classes.BasicData;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Rodzaj (statystyczny) czynności z tabeli rodzaj; CzyNadrzedny z powiązania z czynnością.
    /// </summary>
    public sealed class Rodzaj
    {
        private long id;
        private int numer;
        private string nazwa;
        private StatusRodzaju.Typ status;
        private bool czyNadrzedny;

        public long IdRodzaju
        {
            get { return id; }
        }

        /// <summary>
        /// Numer statystyczny rodzaju.
        /// </summary>
        public int Numer
        {
            get { return numer; }
        }

        public string Nazwa
        {
            get { return nazwa; }
        }

        public StatusRodzaju.Typ Status
        {
            get { return status; }
        }

        public bool CzyNadrzedny
        {
            get { return czyNadrzedny; }
            set { czyNadrzedny = value; }
        }

        public Rodzaj(long id, int numer, string nazwa, StatusRodzaju.Typ status, bool czyNadrzedny)
        {
            this.id = id;
            this.numer = numer;
            this.nazwa = nazwa;
            this.status = status;
            this.czyNadrzedny = czyNadrzedny;
        }

        /// <summary>
        /// Copies all five fields, so the flag can then be changed on the copy without touching the
        /// original.
        /// </summary>
        public Rodzaj(Rodzaj rodzaj) : this(rodzaj.id, rodzaj.numer, rodzaj.nazwa, rodzaj.status, rodzaj.czyNadrzedny) { }

        /// <summary>
        /// Obiekty są równe, gdy to ten sam obiekt albo mają ten sam identyfikator.
        /// </summary>
        public override bool Equals(object obj)
        {
            Rodzaj r = obj as Rodzaj;
            return ReferenceEquals(this, obj) || (r != null && r.id == id);
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }

        public override string ToString()
        {
            // For numer 3, nazwa "Kupno" and the flag set this gives "3 Kupno (nadrzędny)";
            // without the flag the suffix is left off.
            return numer + " " + nazwa + (czyNadrzedny ? " (nadrzędny)" : "");
        }

        /// <summary>
        /// Powiązanie rodzaju z czynnością.
        /// </summary>
        public Queries Save(long idCzynnosci)
        {
            // The parameter prefix joins both ids, e.g. activity 12 and kind 5 give "@pr12_5_", so
            // it differs for each pair of ids; the flag is passed as a bool.
            return new Queries().Wiersz("INSERT", "Powiazanie_czynnosc_rodzaj", "@pr" + idCzynnosci + "_" + id + "_",
                new string[] { "id_czynnosci", "id_rodzaju", "czy_nadrzedny" }, new object[] { idCzynnosci, id, czyNadrzedny });
        }

        public static Rodzaj Create(DataRow reader)
        {
            // The status integer is cast straight to StatusRodzaju.Typ, and an enum cast accepts
            // values with no named member; czy_nadrzedny counts as true for any non-zero number.
            return new Rodzaj(Convert.ToInt64(reader["id_rodzaju"]), Convert.ToInt32(reader["numer"]), reader["nazwa"].ToString(),
                (StatusRodzaju.Typ)Convert.ToInt32(reader["status"]), Convert.ToInt32(reader["czy_nadrzedny"]) != 0);
        }
    }
}
