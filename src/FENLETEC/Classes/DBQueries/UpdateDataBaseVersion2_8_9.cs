namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Krok aktualizacji do wersji 2.8.9: rodzaje czynności obowiązujące od 2013 roku, po
    /// kolumnach dat z kroku 2.8.8.
    /// </summary>
    public sealed class UpdateDataBaseVersion2_8_9 : DataBaseQueries
    {
        public UpdateDataBaseVersion2_8_9()
        {
            queries = CreateRodzajTable.Statystyki1Queries();
        }

        public static FENLETEC.DataBase.Queries Create()
        {
            return new UpdateDataBaseVersion2_8_9().Queries;
        }
    }
}
