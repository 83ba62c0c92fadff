using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Klienci z archiwum na karcie transakcji; rodzaj_powiazania: 0 podmiot, 1 działający w imieniu
    /// podmiotu, 2 beneficjent.
    /// </summary>
    public sealed class CreatePowiazanieKartaKlientTable : DataBaseQueries
    {
        public CreatePowiazanieKartaKlientTable()
        {
            queries = new Queries("CREATE TABLE powiazanie_karta_klient (id_powiazania BIGINT NOT NULL AUTO_INCREMENT, id_karty BIGINT NOT NULL, id_klienta BIGINT NOT NULL, rodzaj_powiazania INT NOT NULL, UNIQUE(id_powiazania), INDEX(id_karty))");
        }

        public static Queries Create()
        {
            return (new CreatePowiazanieKartaKlientTable()).Queries;
        }
    }
}
