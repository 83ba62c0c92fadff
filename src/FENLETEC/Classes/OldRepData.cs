using System.Collections;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Dane odczytane ze starego pliku repertorium. Listy są listami parsera, nie kopiami.
    /// </summary>
    public class OldRepData
    {
        ArrayList osoby;
        ArrayList paragrafy;
        ArrayList oplaty;
        string tytul;
        ArrayList statystyka;
        string idUslugodawcy;
        string nazwaUslugodawcy;
        int akt;
        string nazwaDokumentu;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="osoby">Osoby (Osoba)</param>
        /// <param name="paragrafy">Paragrafy do repertorium (string)</param>
        /// <param name="oplaty">Opłaty (Oplata)</param>
        /// <param name="tytul">Tytuł</param>
        /// <param name="statystyka">Numery statystyczne</param>
        /// <param name="idUslugodawcy">Id usługodawcy</param>
        /// <param name="nazwaUslugodawcy">Nazwa usługodawcy</param>
        /// <param name="akt">Znacznik aktu</param>
        /// <param name="nazwaDokumentu">Nazwa dokumentu</param>
        public OldRepData(ArrayList osoby, ArrayList paragrafy, ArrayList oplaty, string tytul, ArrayList statystyka, string idUslugodawcy, string nazwaUslugodawcy, int akt, string nazwaDokumentu)
        {
            this.osoby = osoby;
            this.paragrafy = paragrafy;
            this.oplaty = oplaty;
            this.tytul = tytul;
            this.statystyka = statystyka;
            this.idUslugodawcy = idUslugodawcy;
            this.nazwaUslugodawcy = nazwaUslugodawcy;
            this.akt = akt;
            this.nazwaDokumentu = nazwaDokumentu;
        }

        public ArrayList Osoby
        {
            get { return osoby; }
        }

        public ArrayList Paragrafy
        {
            get { return paragrafy; }
        }

        public ArrayList Oplaty
        {
            get { return oplaty; }
        }

        public string Tytul
        {
            get { return tytul; }
        }

        public ArrayList Statystyka
        {
            get { return statystyka; }
        }

        public string IdUslugodawcy
        {
            get { return idUslugodawcy; }
        }

        public string NazwaUslugodawcy
        {
            get { return nazwaUslugodawcy; }
        }

        public int Akt
        {
            get { return akt; }
        }

        public string NazwaDokumentu
        {
            get { return nazwaDokumentu; }
        }
    }
}
