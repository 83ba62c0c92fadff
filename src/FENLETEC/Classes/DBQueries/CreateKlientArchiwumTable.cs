using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Archiwum klientów przypisanych do czynności: te same kolumny co Klient.
    /// </summary>
    public sealed class CreateKlientArchiwumTable : DataBaseQueries
    {
        public CreateKlientArchiwumTable()
        {
            queries = new Queries("CREATE TABLE Klient_archiwum (" + CreateKlientTable.Kolumny + ")");
        }

        public static Queries Create()
        {
            return (new CreateKlientArchiwumTable()).Queries;
        }
    }
}
