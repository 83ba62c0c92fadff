/*
 * Holds the single CREATE TABLE statement for Powiazanie_czynnosc_poprawka; the static Create
 * builds an instance and returns its Queries, so update classes can append it to their own lists.
 */
namespace FENLETEC.Classes.DBQueries
{
    public sealed class CreatePowiazanieCzynnoscPoprawkaTable : DataBaseQueries
    {
        public CreatePowiazanieCzynnoscPoprawkaTable()
            : base()
        {
            queries = new FENLETEC.DataBase.Queries("CREATE TABLE Powiazanie_czynnosc_poprawka (id_powiazania BIGINT NOT NULL AUTO_INCREMENT, id_czynnosci BIGINT NOT NULL, id_poprawki BIGINT NOT NULL, UNIQUE(id_powiazania))");
        }

        public static FENLETEC.DataBase.Queries Create()
        {
            return new CreatePowiazanieCzynnoscPoprawkaTable().Queries;
        }
    }
}
