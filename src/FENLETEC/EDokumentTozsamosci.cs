namespace FENLETEC
{
    /// <summary>
    /// Rodzaj dokumentu tożsamości klienta (kolumna rodzaj_dokumentu_tozsamosci).
    /// </summary>
    public static class EDokumentTozsamosci
    {
        /// <summary>
        /// Dowód osobisty.
        /// </summary>
        public const string DO = "DO";
    }
}
