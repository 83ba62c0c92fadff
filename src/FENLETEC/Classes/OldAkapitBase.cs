namespace FENLETEC.Classes
{
    /// <summary>
    /// Akapit starego dokumentu: pola wspólne wszystkich rodzajów. Akapit nieznanego kodu
    /// zostaje przy rodzaju Nirznany.
    /// </summary>
    public class OldAkapitBase
    {
        public RodzajAkapituEnum Typ = RodzajAkapituEnum.Nirznany;
        public string Text = "";
        public OdstepMiedzyWierszamiType OdstepMiedzyLiniami;
        public WyrownanieAkapituType Wyrownanie;
        public short MarginesL = 0;
        public short Wciecie1Lini = 0;
        public short Szerokosc = 0;
    }
}
