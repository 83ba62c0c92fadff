/*
 * Supplies the CREATE TABLE statement for ustawienia_ini through Create;
 * UpdateDataBaseVersion2_7_8 appends it right after dropping the older ustawienia table.
 */
namespace FENLETEC.Classes.DBQueries
{
    public sealed class CreateUstawieniaIniTable : DataBaseQueries
    {
        public CreateUstawieniaIniTable()
            : base()
        {
            // data and rozmiar are NOT NULL with no default, so every insert must supply them;
            // plik may be left NULL.
            queries = new FENLETEC.DataBase.Queries("CREATE TABLE ustawienia_ini (id_ust_ini BIGINT(20) NOT NULL AUTO_INCREMENT PRIMARY KEY, nazwa VARCHAR(50) NOT NULL DEFAULT '', tworca VARCHAR(30) NOT NULL DEFAULT '', data DATETIME NOT NULL, rozmiar MEDIUMINT UNSIGNED NOT NULL, plik MEDIUMBLOB)");
        }

        public static FENLETEC.DataBase.Queries Create()
        {
            return new CreateUstawieniaIniTable().Queries;
        }
    }
}
