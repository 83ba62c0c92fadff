/*
 * Supplies the CREATE TABLE statement for powiazanie_kasa_faktura, the table that KasaPrzyjela
 * writes and reads.
 */
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    public sealed class CreatePowiazanieKasaFakturaTable : DataBaseQueries
    {
        public CreatePowiazanieKasaFakturaTable()
        {
            // The column order matches the five-value tuples that KasaPrzyjela.Save inserts
            // without a column list.
            queries = new Queries("CREATE TABLE powiazanie_kasa_faktura (id_powiazania BIGINT AUTO_INCREMENT PRIMARY KEY, id_kp BIGINT NOT NULL, id_faktury BIGINT NOT NULL, tytul_wplaty TEXT NOT NULL, wartosc DOUBLE NOT NULL)");
        }

        public static Queries Create()
        {
            return (new CreatePowiazanieKasaFakturaTable()).Queries;
        }
    }
}
