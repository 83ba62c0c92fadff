using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Słownik rodzajów klienta (klient.rodzaj).
    /// </summary>
    public sealed class CreateRodzajKlientaTable : DataBaseQueries
    {
        public CreateRodzajKlientaTable()
        {
            queries = new Queries("CREATE TABLE rodzaj_klienta (id_rodzaju_klienta INT NOT NULL PRIMARY KEY, nazwa VARCHAR(100) NOT NULL DEFAULT '')");
        }

        public static Queries Create()
        {
            return (new CreateRodzajKlientaTable()).Queries;
        }

        /// <summary>
        /// Rodzaje klienta, które zna program (5 = Gmina, jak w 2.7.7).
        /// </summary>
        public static Queries InsertDefault()
        {
            return new Queries("INSERT IGNORE INTO rodzaj_klienta VALUES(5,'Gmina')");
        }
    }
}
