namespace FENLETEC.Classes
{
    /// <summary>
    /// Osoba odczytana ze starego pliku repertorium
    /// </summary>
    public class Osoba
    {
        string imie;
        string nazwisko;
        string info;
        int akt;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="imie">Imię</param>
        /// <param name="nazwisko">Nazwisko</param>
        /// <param name="info">Opis osoby</param>
        public Osoba(string imie, string nazwisko, string info)
        {
            this.imie = imie;
            this.nazwisko = nazwisko;
            this.info = info;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="imie">Imię</param>
        /// <param name="nazwisko">Nazwisko</param>
        /// <param name="info">Opis osoby</param>
        /// <param name="akt">Atrybut osoby w akcie</param>
        public Osoba(string imie, string nazwisko, string info, int akt)
            : this(imie, nazwisko, info)
        {
            this.akt = akt;
        }

        public string Imie
        {
            get { return imie; }
        }

        public string Nazwisko
        {
            get { return nazwisko; }
        }

        public string Info
        {
            get { return info; }
        }

        public int Akt
        {
            get { return akt; }
        }
    }
}
