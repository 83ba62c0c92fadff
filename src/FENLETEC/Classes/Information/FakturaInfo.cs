namespace FENLETEC.Classes.Information
{
    /// <summary>
    /// Oplaty faktury zebrane z czynnosci jej pozycji (kolumny oplata_* tabeli faktura):
    /// sadowa, skarbowa, podatek od spadkow i darowizn, PCC i za druk ksiegi wieczystej.
    /// </summary>
    public class FakturaInfo
    {
        private double oplataSadowa, oplataSkarbowa, oplataSd, oplataPcc, oplataZaKsiege;

        public double OplataSadowa { get { return oplataSadowa; } set { oplataSadowa = value; } }
        public double OplataSkarbowa { get { return oplataSkarbowa; } set { oplataSkarbowa = value; } }
        public double OplataSd { get { return oplataSd; } set { oplataSd = value; } }
        public double OplataPcc { get { return oplataPcc; } set { oplataPcc = value; } }
        public double OplataZaKsiege { get { return oplataZaKsiege; } set { oplataZaKsiege = value; } }
    }
}
