using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Klienci kasy (KP, KW): te same kolumny co Klient.
    /// </summary>
    public sealed class CreateKlientKasaTable : DataBaseQueries
    {
        public CreateKlientKasaTable()
        {
            queries = new Queries("CREATE TABLE klient_kasa (" + CreateKlientTable.Kolumny + ")");
        }

        public static Queries Create()
        {
            return (new CreateKlientKasaTable()).Queries;
        }
    }
}
