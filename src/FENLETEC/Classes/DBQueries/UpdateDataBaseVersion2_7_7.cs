/*
 * Collects this version's schema changes: czynnosc.tresc becomes MEDIUMTEXT, client type 5 'Gmina'
 * is inserted only if missing, and the queries creating the ustawienia ini table are appended.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    public sealed class UpdateDataBaseVersion2_7_7 : DataBaseQueries
    {
        public UpdateDataBaseVersion2_7_7()
        {
            queries = new Queries();

            queries.Add("ALTER IGNORE TABLE czynnosc MODIFY tresc MEDIUMTEXT");

            queries.Add("INSERT IGNORE INTO rodzaj_klienta VALUES(5,'Gmina')");

            queries.AddRange(CreateUstawieniaIniTable.Create());
        }//-

        public static Queries Create() { return new UpdateDataBaseVersion2_7_7().Queries; }//-
    }//---
}//-----
