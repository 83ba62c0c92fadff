/*
 * Holds the CREATE TABLE statement for the Czynnosc table in the inherited queries field. Create
 * builds an instance and returns that batch for the caller to run.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Tabela czynności repertorium. Kolumny w kolejności INSERT z Czynnosc.Save; id 0 (szablon) dostaje kolejne id z AUTO_INCREMENT.
    /// </summary>
    public sealed class CreateCzynnoscTable : DataBaseQueries
    {
        public CreateCzynnoscTable()
        {
            // NOT NULL columns get defaults of '' or 0, so an INSERT may leave them out.
            // UNIQUE(id_czynnosci) gives the AUTO_INCREMENT column the key that MySQL requires for
            // it.
            queries = new Queries("CREATE TABLE Czynnosc (id_czynnosci BIGINT NOT NULL AUTO_INCREMENT, id_uslugodawcy BIGINT NOT NULL DEFAULT '0', id_zast_not BIGINT(20) NOT NULL DEFAULT 0, id_ref_czy BIGINT(20) NOT NULL DEFAULT 0, numer_repertorium VARCHAR(50) NOT NULL DEFAULT '', rodzina_oplat BIGINT NOT NULL DEFAULT '0', data DATE, znacznik_czasu DATETIME, strony TEXT, tresc MEDIUMTEXT, potwierdzenie_odbioru TEXT, dane_faktury VARCHAR(200), uwagi TEXT, autor VARCHAR(100), komentarz TEXT, status VARCHAR(20) NOT NULL DEFAULT '', tytul TEXT, numer_aktu BIGINT NOT NULL DEFAULT '0', analiza_uwagi TEXT, analiza_opis TEXT, analiza_data DATE, analiza_id_uslugodawcy BIGINT NOT NULL DEFAULT '0', UNIQUE(id_czynnosci), INDEX(data), INDEX(numer_repertorium))");
        }

        public static Queries Create()
        {
            return (new CreateCzynnoscTable()).Queries;
        }
    }
}
