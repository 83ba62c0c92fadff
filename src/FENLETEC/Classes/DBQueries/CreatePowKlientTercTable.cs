using FENLETEC.DataBase;

namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Powiązanie klienta (gminy) z kodem TERC, jak w KlientMap.
    /// </summary>
    public sealed class CreatePowKlientTercTable : DataBaseQueries
    {
        public CreatePowKlientTercTable()
        {
            queries = new Queries("CREATE TABLE pow_klient_terc (id_klienta BIGINT(20) NOT NULL, id_terc BIGINT(20) NOT NULL, PRIMARY KEY (id_klienta, id_terc))");
        }

        public static Queries Create()
        {
            return (new CreatePowKlientTercTable()).Queries;
        }
    }
}
