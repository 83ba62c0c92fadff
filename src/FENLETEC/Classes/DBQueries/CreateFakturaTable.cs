/*
 * Holds the single CREATE TABLE statement for invoices, which Create hands to the full-schema
 * build.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Tabela faktur w postaci po zmianach wersji 2.2.0 i 2.5.0.
    /// </summary>
    public sealed class CreateFakturaTable : DataBaseQueries
    {
        public CreateFakturaTable()
        {
            // id_faktury is AUTO_INCREMENT, and MySQL needs such a column in a key, which
            // UNIQUE(id_faktury) provides; id_korygujacej and id_korygowanej default to 0.
            queries = new Queries("CREATE TABLE Faktura (id_faktury BIGINT NOT NULL AUTO_INCREMENT, numer_faktury VARCHAR(50) NOT NULL DEFAULT '', id_uslugodawcy BIGINT NOT NULL DEFAULT '0', id_klienta BIGINT NOT NULL DEFAULT '0', data_czynnosci DATE, data_faktury DATE, data_platnosci DATE, forma_zaplaty VARCHAR(100), oplata_sadowa DOUBLE, oplata_skarbowa DOUBLE, oplata_sd DOUBLE, oplata_pcc DOUBLE, oplata_za_ksiege DOUBLE, id_notariusza VARCHAR(5) DEFAULT '0', id_korygujacej BIGINT NOT NULL DEFAULT '0', id_korygowanej BIGINT NOT NULL DEFAULT '0', UNIQUE(id_faktury))");
        }

        public static Queries Create()
        {
            return (new CreateFakturaTable()).Queries;
        }
    }
}
