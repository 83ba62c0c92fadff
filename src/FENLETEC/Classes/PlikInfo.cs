namespace FENLETEC.Classes
{
    /// <summary>
    /// Dokument starego edytora wraz z nazwą dziedziny
    /// </summary>
    public class PlikInfo
    {
        string dziedzina;
        string nazwa;
        string nrAktu;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="dziedzina">Nazwa dziedziny</param>
        /// <param name="nazwa">Nazwa dokumentu</param>
        /// <param name="nrAktu">Numer aktu</param>
        public PlikInfo(string dziedzina, string nazwa, string nrAktu)
        {
            this.dziedzina = dziedzina;
            this.nazwa = nazwa;
            this.nrAktu = nrAktu;
        }

        public string Dziedzina
        {
            get { return dziedzina; }
        }

        public string Nazwa
        {
            get { return nazwa; }
        }

        public string NrAktu
        {
            get { return nrAktu; }
        }
    }
}
