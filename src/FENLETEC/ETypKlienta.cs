namespace FENLETEC
{
    /// <summary>
    /// Typ klienta zapisywany w kolumnie klient.typ.
    /// </summary>
    public static class ETypKlienta
    {
        /// <summary>
        /// Osoba fizyczna, jak w kliencie tworzonym przez import starego edytora.
        /// </summary>
        public const string Osoba = "01";
    }
}
