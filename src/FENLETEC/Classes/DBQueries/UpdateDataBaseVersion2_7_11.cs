/*
 * Supplies the query collection that adds one Rodzaj row; Create builds an instance and returns
 * its inherited Queries property.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    public sealed class UpdateDataBaseVersion2_7_11 : DataBaseQueries
    {
        public UpdateDataBaseVersion2_7_11()
        {
            this.queries = new FENLETEC.DataBase.Queries();

            // Positional VALUES: the eight values must match the Rodzaj columns in count and
            // order.
            this.queries.Add("INSERT INTO Rodzaj VALUES('54','51','Czynność wyjazdowa','1','0','0','0','0')");
        }

        /// <summary>
        /// tworzenie i wypełnienie kolekcji zapytań
        /// </summary>
        public static FENLETEC.DataBase.Queries Create()
        {
            return new UpdateDataBaseVersion2_7_11().Queries;
        }
    }
}
