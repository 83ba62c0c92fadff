/*
 * Supplies the CREATE TABLE statement for the kw table through Create.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Dowody wypłaty z kasy (KW), w układzie tabeli kp.
    /// </summary>
    public sealed class CreateKWTable : DataBaseQueries
    {
        public CreateKWTable()
        {
            // id_raportu accepts NULL while the other id columns are NOT NULL; numer_dokumentu
            // defaults to an empty string.
            queries = new Queries("CREATE TABLE kw (id_kw BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY, id_uslugodawcy BIGINT NOT NULL, id_raportu BIGINT NULL, id_klienta BIGINT NOT NULL, numer_dokumentu VARCHAR(20) NOT NULL DEFAULT '', data DATETIME NOT NULL, uwagi TEXT)");
        }

        public static Queries Create()
        {
            return (new CreateKWTable()).Queries;
        }
    }
}
