namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Has the same members and values as MailSerwerType in FENLETEC.Classes.BasicData: Internal 0,
    /// Klienta 1.
    /// </summary>
    public enum MailSerwerType
    {
        /// <summary>
        /// wspólny serwer
        /// </summary>
        Internal,
        /// <summary>
        /// serwer klienta (SMPT, POP, LOGIN, PASSWORD, ...)
        /// </summary>
        Klienta
    }
}
