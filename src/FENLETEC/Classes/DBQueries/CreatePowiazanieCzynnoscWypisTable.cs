/*
 * Provides the statement creating the table that links activities to extracts.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Wypisy (id_wypisu) przypisane do czynności.
    /// </summary>
    public sealed class CreatePowiazanieCzynnoscWypisTable : DataBaseQueries
    {
        public CreatePowiazanieCzynnoscWypisTable()
        {
            // Both id columns are indexed, so lookups work from either side; only id_powiazania is
            // unique, so the same pair may appear more than once.
            queries = new Queries("CREATE TABLE Powiazanie_czynnosc_wypis (id_powiazania BIGINT NOT NULL AUTO_INCREMENT, id_czynnosci BIGINT NOT NULL, id_wypisu BIGINT NOT NULL, UNIQUE(id_powiazania), INDEX(id_czynnosci), INDEX(id_wypisu))");
        }

        public static Queries Create()
        {
            return (new CreatePowiazanieCzynnoscWypisTable()).Queries;
        }
    }
}
