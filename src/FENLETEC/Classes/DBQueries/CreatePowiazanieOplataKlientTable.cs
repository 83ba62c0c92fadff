/*
 * Supplies the CREATE TABLE statement for powiazanie_oplata_klient, which links one payment to up
 * to five clients.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    public sealed class CreatePowiazanieOplataKlientTable : DataBaseQueries
    {
        public CreatePowiazanieOplataKlientTable()
        {
            // The five client columns are nullable, so a payment may leave any of them unset.
            queries = new Queries("CREATE TABLE powiazanie_oplata_klient (id_powiazania BIGINT NOT NULL AUTO_INCREMENT, id_oplaty BIGINT(20) NOT NULL, id_klienta_do_sd BIGINT(20), id_klienta_do_pcc BIGINT(20), id_klienta_do_ug BIGINT(20), id_klienta_do_os BIGINT(20), id_klienta_do_odkw BIGINT(20), UNIQUE(id_powiazania))");
        }

        public static Queries Create()
        {
            return (new CreatePowiazanieOplataKlientTable()).Queries;
        }
    }
}
