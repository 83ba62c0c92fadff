/*
 * Provides the statement creating the transfer table.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Przelewy zapłaty faktur.
    /// </summary>
    public sealed class CreatePrzelewTable : DataBaseQueries
    {
        public CreatePrzelewTable()
        {
            // Each transfer needs an id_faktury and a date; wartosc defaults to 0 and tytul may be
            // NULL.
            queries = new Queries("CREATE TABLE przelew (id_przelewu BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY, id_faktury BIGINT NOT NULL, data DATE NOT NULL, wartosc DOUBLE NOT NULL DEFAULT '0', tytul TEXT)");
        }

        public static Queries Create()
        {
            return (new CreatePrzelewTable()).Queries;
        }
    }
}
