/*
 * Supplies the CREATE TABLE statement for transaction cards through Create, for the full-schema
 * build.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Karty transakcji GIIF, w postaci po zmianach 2.5.0, 2.8.6 i 2.8.7.
    /// </summary>
    public sealed class CreateKartaTransakcjiTable : DataBaseQueries
    {
        public CreateKartaTransakcjiTable()
        {
            // INDEX(id_czynnosci) serves finding cards by activity; transmisja defaults to '',
            // wydruk is a one-character flag starting at 'N', and typ_xml starts as 'Brak'.
            queries = new Queries("CREATE TABLE Karta_transakcji (id_karty BIGINT NOT NULL AUTO_INCREMENT, id_czynnosci BIGINT NOT NULL, id_osoby BIGINT NOT NULL DEFAULT '0', status INT NOT NULL DEFAULT '0', data_rejestracji_transakcji DATE, transmisja TEXT NOT NULL DEFAULT '', wydruk CHAR(1) NOT NULL DEFAULT 'N', typ_xml VARCHAR(25) NOT NULL DEFAULT 'Brak', id_kod_transakcji2 INT NOT NULL DEFAULT '0', UNIQUE(id_karty), INDEX(id_czynnosci))");
        }

        public static Queries Create()
        {
            return (new CreateKartaTransakcjiTable()).Queries;
        }
    }
}
