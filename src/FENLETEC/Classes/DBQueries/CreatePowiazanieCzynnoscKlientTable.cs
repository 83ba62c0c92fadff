/*
 * Supplies the CREATE TABLE statement for powiazanie_czynnosc_klient as a one-query batch.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    public sealed class CreatePowiazanieCzynnoscKlientTable : DataBaseQueries
    {
        public CreatePowiazanieCzynnoscKlientTable()
        {
            // INDEX(id_czynnosci) is the same index that UpdateDataBaseVersion2_5_0 adds to
            // existing tables.
            queries = new Queries("CREATE TABLE Powiazanie_czynnosc_klient (id_powiazania BIGINT NOT NULL AUTO_INCREMENT, id_czynnosci BIGINT NOT NULL, id_klienta BIGINT NOT NULL, UNIQUE(id_powiazania), INDEX(id_czynnosci))");
        }

        public static Queries Create()
        {
            return (new CreatePowiazanieCzynnoscKlientTable()).Queries;
        }
    }
}
