/*
 * Create builds an instance and returns its collection through the inherited Queries property.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    public sealed class UpdateDataBaseVersion2_8_12 : DataBaseQueries
    {
        public UpdateDataBaseVersion2_8_12()
        {
            // No statements are added, so this update's collection is empty.
            this.queries = new FENLETEC.DataBase.Queries();
        }

        /// <summary>
        /// tworzenie i wypełnienie kolekcji zapytań
        /// </summary>
        public static FENLETEC.DataBase.Queries Create()
        {
            return new UpdateDataBaseVersion2_8_12().Queries;
        }
    }
}
