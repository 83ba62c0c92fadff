using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Raporty kasowe; dowody KP i KW wskazują raport przez id_raportu.
    /// </summary>
    public sealed class CreateRaportKasowyTable : DataBaseQueries
    {
        public CreateRaportKasowyTable()
        {
            queries = new Queries("CREATE TABLE raport_kasowy (id_raportu BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY, id_uslugodawcy BIGINT NOT NULL, data DATETIME NOT NULL)");
        }

        public static Queries Create()
        {
            return (new CreateRaportKasowyTable()).Queries;
        }
    }
}
