/*
 * Adds id_zast_not and id_ref_czy to czynnosc through two ALTER statements, which Create returns
 * through the inherited Queries property.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    public sealed class UpdateDataBaseVersion2_7_22 : DataBaseQueries
    {
        public UpdateDataBaseVersion2_7_22()
        {
            this.queries = new FENLETEC.DataBase.Queries();

            // DEFAULT 0 fills this NOT NULL column on rows already in the table.
            queries.Add("ALTER IGNORE TABLE czynnosc ADD COLUMN id_zast_not BIGINT(20)  NOT NULL DEFAULT 0 AFTER id_uslugodawcy;");
            // Must stay after the previous statement, since AFTER id_zast_not names the column
            // that statement adds.
            queries.Add("ALTER IGNORE TABLE czynnosc ADD COLUMN id_ref_czy BIGINT(20)  NOT NULL DEFAULT 0 AFTER id_zast_not;");
        }

        /// <summary>
        /// tworzenie i wypełnienie kolekcji zapytań
        /// </summary>
        public static FENLETEC.DataBase.Queries Create()
        {
            return new UpdateDataBaseVersion2_7_22().Queries;
        }
    }
}
