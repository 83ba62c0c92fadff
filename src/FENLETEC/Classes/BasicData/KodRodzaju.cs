namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Jeden rodzaj transakcji GIIF z listy KodyRodzaju2: id (wartość EKodRodzaju), kod i nazwa.
    /// </summary>
    public sealed class KodRodzaju
    {
        private int id;
        private string kod;
        private string nazwa;

        public KodRodzaju(int id, string kod, string nazwa)
        {
            this.id = id;
            this.kod = kod;
            this.nazwa = nazwa;
        }

        public int ID
        {
            get { return id; }
        }

        public string Kod
        {
            get { return kod; }
        }

        public string Nazwa
        {
            get { return nazwa; }
        }
    }
}
