namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Krok aktualizacji do wersji 2.8.8: zmiany tabeli rodzaj.
    /// </summary>
    public sealed class UpdateDataBaseVersion2_8_8 : DataBaseQueries
    {
        public UpdateDataBaseVersion2_8_8()
        {
            queries = CreateRodzajTable.UpdateTable2_8_8Queries();
        }

        public static FENLETEC.DataBase.Queries Create()
        {
            return new UpdateDataBaseVersion2_8_8().Queries;
        }
    }
}
