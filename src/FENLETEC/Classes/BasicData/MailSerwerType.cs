using MySql.Data.MySqlClient;

using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// tryb pracy serwera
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
