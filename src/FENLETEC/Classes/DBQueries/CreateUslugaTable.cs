/*
 * Provides the statement creating the service-line table for payments.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Usługi płatności; kolumny w kolejności INSERT z UslugaWPlatnosci.
    /// </summary>
    public sealed class CreateUslugaTable : DataBaseQueries
    {
        public CreateUslugaTable()
        {
            // ilosc defaults to 1 and every fee column to 0, so a row needs only id_platnosci;
            // INDEX(id_platnosci) serves reading all lines of one payment.
            queries = new Queries("CREATE TABLE usluga (id_uslugi BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY, id_platnosci BIGINT NOT NULL, ilosc DOUBLE NOT NULL DEFAULT '1', procent_podatku DOUBLE NOT NULL DEFAULT '0', tytulem TEXT, oplata_sadowa DOUBLE NOT NULL DEFAULT '0', oplata_skarbowa DOUBLE NOT NULL DEFAULT '0', oplata_sd DOUBLE NOT NULL DEFAULT '0', oplata_pcc DOUBLE NOT NULL DEFAULT '0', oplata_za_kw DOUBLE NOT NULL DEFAULT '0', INDEX(id_platnosci))");
        }

        public static Queries Create()
        {
            return (new CreateUslugaTable()).Queries;
        }
    }
}
