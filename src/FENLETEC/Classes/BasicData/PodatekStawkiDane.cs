/*
 * Holds one VAT rate row as plain settable fields with no checks of their own. PodatekStawkiDaneDB
 * reads a row into it and builds its INSERT, UPDATE or DELETE text from these values, choosing
 * INSERT while IdStawki is still 0.
 */
using FENLETEC.Classes.BasicData.Bazowe;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Stawka podatku VAT (wiersz tabeli podatek_stawki). Id 0 to stawka jeszcze nie zapisana.
    /// </summary>
    public class PodatekStawkiDane : DaneBase
    {
        internal int idStawki;
        internal double stawka;
        internal string nazwaSkr;
        internal string nazwa;
        internal bool aktywna;

        public int IdStawki { get { return idStawki; } set { idStawki = value; } }
        public double Stawka { get { return stawka; } set { stawka = value; } }
        public string NazwaSkr { get { return nazwaSkr; } set { nazwaSkr = value; } }
        public string Nazwa { get { return nazwa; } set { nazwa = value; } }
        public bool Aktywna { get { return aktywna; } set { aktywna = value; } }

        public PodatekStawkiDane()
        {
            // A new object starts as an unsaved, active rate with empty names, so saving it
            // inserts a new row.
            idStawki = 0;
            stawka = 0;
            nazwaSkr = "";
            nazwa = "";
            aktywna = true;
        }
    }
}
