namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Hprtowanie o rodzaju danych
    /// </summary>
    public enum NipPesel
    {
        /// <summary>
        /// Numer podatnika
        /// </summary>
        NIP,
        /// <summary>
        /// Numer ewidencyjny (NEW)
        /// </summary>
        PESEL
    }
}
