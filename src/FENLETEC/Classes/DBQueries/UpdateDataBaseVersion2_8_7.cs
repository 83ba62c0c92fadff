/*
 * Builds a one-statement update list that adds the id_kod_transakcji2 column to karta_transakcji,
 * exposed through Create like the other update classes.
 */
namespace FENLETEC.Classes.DBQueries
{
    public sealed class UpdateDataBaseVersion2_8_7 : DataBaseQueries
    {
        public UpdateDataBaseVersion2_8_7()
            : base()
        {
            queries = new FENLETEC.DataBase.Queries();
            #region Zmiany w tabeli karta_transakcji
            // AFTER typ_xml requires that column to exist already; existing rows receive 0 through
            // the column default.
            queries.Add("ALTER IGNORE TABLE karta_transakcji ADD COLUMN id_kod_transakcji2 INT NOT NULL default '0' AFTER typ_xml");
            #endregion            
        }

        public static FENLETEC.DataBase.Queries Create()
        {
            return new UpdateDataBaseVersion2_8_7().Queries;
        }
    }
}
