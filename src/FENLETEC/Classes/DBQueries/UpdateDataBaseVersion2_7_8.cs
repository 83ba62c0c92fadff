/*
 * Assembles an ordered list of update queries: drop the ustawienia table if present, then append
 * the statements returned by CreateUstawieniaIniTable.Create.
 */
using System.Collections.Generic;

namespace FENLETEC.Classes.DBQueries
{
    public sealed class UpdateDataBaseVersion2_7_8 : DataBaseQueries
    {
        public UpdateDataBaseVersion2_7_8()
            : base()
        {
            queries = new FENLETEC.DataBase.Queries();
            #region Tabela ustawienia_ini
            queries.Add("DROP TABLE IF EXISTS ustawienia");
            // The appended statement has no IF NOT EXISTS, so it expects ustawienia_ini to be
            // absent when the list is run.
            queries.AddRange(CreateUstawieniaIniTable.Create());
            #endregion
        }

        public static FENLETEC.DataBase.Queries Create()
        {
            return new UpdateDataBaseVersion2_7_8().Queries;
        }
    }
}
