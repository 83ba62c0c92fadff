using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Dowody wpłaty do kasy (KP); kolumny w kolejności INSERT z KasaPrzyjela. id_raportu jest NULL, gdy nie ma jeszcze raportu kasowego.
    /// </summary>
    public sealed class CreateKPTable : DataBaseQueries
    {
        public CreateKPTable()
        {
            queries = new Queries("CREATE TABLE kp (id_kp BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY, id_uslugodawcy BIGINT NOT NULL, id_raportu BIGINT NULL, id_klienta BIGINT NOT NULL, numer_dokumentu VARCHAR(20) NOT NULL DEFAULT '', data DATETIME NOT NULL, uwagi TEXT)");
        }

        public static Queries Create()
        {
            return (new CreateKPTable()).Queries;
        }
    }
}
