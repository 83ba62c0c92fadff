namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Krok aktualizacji do wersji 2.7.10: bez zmian schematu.
    /// </summary>
    public sealed class UpdateDataBaseVersion2_7_10 : DataBaseQueries
    {
        public static FENLETEC.DataBase.Queries Create()
        {
            return new UpdateDataBaseVersion2_7_10().Queries;
        }
    }
}
