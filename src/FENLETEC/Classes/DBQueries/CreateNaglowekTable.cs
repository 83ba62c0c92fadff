/*
 * Builds the single MySQL statement that creates table naglowek, with an auto-increment key and a
 * required BLOB column, and returns it without running it.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    public sealed class CreateNaglowekTable : DataBaseQueries
    {
        public CreateNaglowekTable()
        {
            queries = new Queries("CREATE TABLE naglowek ( id_naglowek INT NOT NULL AUTO_INCREMENT, naglowek BLOB NOT NULL, PRIMARY KEY (id_naglowek));");
        }//-

        public static Queries Create() { return new CreateNaglowekTable().Queries; }//-
    }//---
}//-----
