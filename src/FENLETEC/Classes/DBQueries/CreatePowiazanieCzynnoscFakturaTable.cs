/*
 * Supplies the CREATE TABLE statement for powiazanie_czynnosc_faktura as a one-query batch; the
 * static Create builds an instance and returns its queries.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    public sealed class CreatePowiazanieCzynnoscFakturaTable : DataBaseQueries
    {
        public CreatePowiazanieCzynnoscFakturaTable()
        {
            // UNIQUE(id_powiazania) gives the AUTO_INCREMENT column the index MySQL requires for
            // it. tytul_oplaty is the same column that UpdateDataBaseVersion2_5_0 adds to existing
            // tables.
            queries = new Queries("CREATE TABLE Powiazanie_czynnosc_faktura (id_powiazania BIGINT NOT NULL AUTO_INCREMENT, id_czynnosci BIGINT NOT NULL, id_faktury BIGINT NOT NULL, wynagrodzenie_netto DOUBLE, ilosc DOUBLE, id_stawki INT NOT NULL, procent_podatku DOUBLE, tytul_oplaty TEXT NOT NULL DEFAULT '', UNIQUE(id_powiazania))");
        }

        public static Queries Create()
        {
            return (new CreatePowiazanieCzynnoscFakturaTable()).Queries;
        }
    }
}
