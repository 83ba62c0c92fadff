/*
 * Provides the statement creating the link table between activities and kinds, used by the
 * full-schema build.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Rodzaje przypisane do czynności; czy_nadrzedny oznacza rodzaj nadrzędny.
    /// </summary>
    public sealed class CreatePowiazanieCzynnoscRodzajTable : DataBaseQueries
    {
        public CreatePowiazanieCzynnoscRodzajTable()
        {
            // czy_nadrzedny is a TINYINT(1) flag defaulting to 0; INDEX(id_czynnosci) serves
            // fetching all kinds of one activity.
            queries = new Queries("CREATE TABLE Powiazanie_czynnosc_rodzaj (id_powiazania BIGINT NOT NULL AUTO_INCREMENT, id_czynnosci BIGINT NOT NULL, id_rodzaju BIGINT NOT NULL, czy_nadrzedny TINYINT(1) NOT NULL DEFAULT '0', UNIQUE(id_powiazania), INDEX(id_czynnosci))");
        }

        public static Queries Create()
        {
            return (new CreatePowiazanieCzynnoscRodzajTable()).Queries;
        }
    }
}
