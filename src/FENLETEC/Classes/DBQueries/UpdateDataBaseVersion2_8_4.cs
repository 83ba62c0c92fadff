namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Krok aktualizacji do wersji 2.8.4: bez zmian schematu.
    /// </summary>
    public sealed class UpdateDataBaseVersion2_8_4 : DataBaseQueries
    {
        public static FENLETEC.DataBase.Queries Create()
        {
            return new UpdateDataBaseVersion2_8_4().Queries;
        }
    }
}
