using System.Collections;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Klasa przechowujące koszta opłat
    /// </summary>
    public class Oplata
    {
        string nazwa;
        /// <summary>
        /// The value and tax columns are kept by reference, not copied, so later changes to the
        /// caller's lists show through Wartosc and Vat.
        /// </summary>
        ArrayList wartosc;
        ArrayList vat;
        int procent;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="nazwa">Nazwa</param>
        /// <param name="wartosc">Wartość</param>
        /// <param name="vat">Vat</param>
        /// <param name="procent">Procent</param>
        public Oplata(string nazwa, ArrayList wartosc, ArrayList vat, int procent)
        {
            this.nazwa = nazwa;
            this.wartosc = wartosc;
            this.vat = vat;
            this.procent = procent;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="nazwa">Nazwa</param>
        /// <param name="wartosc">Wartość</param>
        public Oplata(string nazwa, ArrayList wartosc)
        {
            this.nazwa = nazwa;
            this.wartosc = wartosc;
            // Without a tax column, Vat returns null and callers must check for it. Procent stays
            // 0 here and in the three-argument constructor.
            vat = null;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="nazwa">Nazwa</param>
        /// <param name="wartosc">Wartość</param>
        /// <param name="vat">Vat</param>
        public Oplata(string nazwa, ArrayList wartosc, ArrayList vat)
        {
            this.nazwa = nazwa;
            this.wartosc = wartosc;
            this.vat = vat;
        }

        /// <summary>
        /// Metoda zwraca nazwę opłaty
        /// </summary>
        public string Nazwa
        {
            get { return nazwa; }
        }

        /// <summary>
        /// Metoda zwraca kolumnę z wartościami opłat
        /// </summary>
        public ArrayList Wartosc
        {
            get { return wartosc; }
        }

        /// <summary>
        /// Metoda zwraca kolumnę z wartościami podatku
        /// </summary>
        public ArrayList Vat
        {
            get { return vat; }
        }
    }
}
