/*
 * Supplies the single statement that creates the zalacznik table; Create builds an instance and
 * returns the Queries its constructor stored.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    public sealed class CreateZalacznikTable : DataBaseQueries
    {
        public CreateZalacznikTable()
        {
            queries = new FENLETEC.DataBase.Queries("CREATE TABLE zalacznik (id_zalacznika BIGINT AUTO_INCREMENT PRIMARY KEY, id_czynnosci BIGINT NOT NULL, nazwa TEXT, komentarz TEXT, rozmiar MEDIUMINT UNSIGNED NOT NULL, dane_binarne MEDIUMBLOB)");
        }

        public static FENLETEC.DataBase.Queries Create()
        {
            return new CreateZalacznikTable().Queries;
        }
    }
}
