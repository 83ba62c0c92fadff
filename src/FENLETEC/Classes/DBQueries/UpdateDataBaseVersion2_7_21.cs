namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Krok aktualizacji do wersji 2.7.21: bez zmian schematu.
    /// </summary>
    public sealed class UpdateDataBaseVersion2_7_21 : DataBaseQueries
    {
        public static FENLETEC.DataBase.Queries Create()
        {
            return new UpdateDataBaseVersion2_7_21().Queries;
        }
    }
}
