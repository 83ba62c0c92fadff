namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Krok aktualizacji do wersji 2.8.9: bez zmian schematu.
    /// </summary>
    public sealed class UpdateDataBaseVersion2_8_9 : DataBaseQueries
    {
        public static FENLETEC.DataBase.Queries Create()
        {
            return new UpdateDataBaseVersion2_8_9().Queries;
        }
    }
}
