namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Krok aktualizacji do wersji 2.8.10: zmiany tabeli rodzaj.
    /// </summary>
    public sealed class UpdateDataBaseVersion2_8_10 : DataBaseQueries
    {
        public UpdateDataBaseVersion2_8_10()
        {
            queries = CreateRodzajTable.UpdateTable2_8_10Queries();
        }

        public static FENLETEC.DataBase.Queries Create()
        {
            return new UpdateDataBaseVersion2_8_10().Queries;
        }
    }
}
