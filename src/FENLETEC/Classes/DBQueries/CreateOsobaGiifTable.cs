/*
 * Provides the statement that creates the GIIF contact-person table, run by the full-schema build.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Osoby do kontaktu z GIIF przypisane do usługodawcy.
    /// </summary>
    public sealed class CreateOsobaGiifTable : DataBaseQueries
    {
        public CreateOsobaGiifTable()
        {
            // Every text column is NOT NULL DEFAULT '', so a row can be inserted with only
            // id_uslugodawcy; INDEX(id_uslugodawcy) serves listing the people of one provider.
            queries = new Queries("CREATE TABLE osoba_giif (id_osoby BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY, id_uslugodawcy BIGINT NOT NULL, imie VARCHAR(100) NOT NULL DEFAULT '', nazwisko VARCHAR(100) NOT NULL DEFAULT '', stanowisko VARCHAR(100) NOT NULL DEFAULT '', telefon VARCHAR(100) NOT NULL DEFAULT '', faks VARCHAR(100) NOT NULL DEFAULT '', telefon_komorkowy VARCHAR(100) NOT NULL DEFAULT '', email VARCHAR(255) NOT NULL DEFAULT '', INDEX(id_uslugodawcy))");
        }

        public static Queries Create()
        {
            return (new CreateOsobaGiifTable()).Queries;
        }
    }
}
