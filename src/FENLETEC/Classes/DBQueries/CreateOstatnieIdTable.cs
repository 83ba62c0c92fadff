using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Liczniki id i numerów (jeden wiersz), czytane i zapisywane przez OstatnieId i DBTools.
    /// </summary>
    public sealed class CreateOstatnieIdTable : DataBaseQueries
    {
        public CreateOstatnieIdTable()
        {
            queries = new Queries("CREATE TABLE Ostatnie_id (id_czynnosci BIGINT NOT NULL, id_oplaty BIGINT NOT NULL, id_klienta BIGINT NOT NULL, id_klienta_archiwum BIGINT NOT NULL, id_klienta_kasy BIGINT NOT NULL, id_zalacznika BIGINT NOT NULL, numer_repertorium BIGINT NOT NULL, numer_aktu BIGINT NOT NULL, numer_faktury BIGINT NOT NULL, id_karty BIGINT NOT NULL, rodzina_oplat BIGINT NOT NULL, data_repertorium DATE NOT NULL)");
        }

        public static Queries Create()
        {
            return (new CreateOstatnieIdTable()).Queries;
        }

        /// <summary>
        /// Jedyny wiersz liczników: każdy licznik od 1, data repertorium dzisiejsza.
        /// </summary>
        public static Queries InsertDefault()
        {
            return new Queries("INSERT INTO Ostatnie_id VALUES (1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, CURDATE())");
        }
    }
}
