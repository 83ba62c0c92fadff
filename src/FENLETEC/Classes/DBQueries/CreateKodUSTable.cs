/*
 * Provides the statement for the tax-office code table, used by the new-database build and the
 * 3.0.0 step.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Słownik kodów urzędów skarbowych, wypełniany przez KodUS.UpdateFromServer.
    /// </summary>
    public sealed class CreateKodUSTable : DataBaseQueries
    {
        public CreateKodUSTable()
        {
            // kod is the primary key, so each code appears at most once.
            queries = new Queries("CREATE TABLE kod_us (kod VARCHAR(4) NOT NULL, nazwa VARCHAR(255) NOT NULL DEFAULT '', PRIMARY KEY (kod))");
        }

        public static Queries Create()
        {
            return (new CreateKodUSTable()).Queries;
        }
    }
}
