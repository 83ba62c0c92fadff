namespace FENLETEC.Classes.DBQueries
{
    /// <summary>
    /// Krok aktualizacji do wersji 2.7.12: bez zmian schematu.
    /// </summary>
    public sealed class UpdateDataBaseVersion2_7_12 : DataBaseQueries
    {
        public static FENLETEC.DataBase.Queries Create()
        {
            return new UpdateDataBaseVersion2_7_12().Queries;
        }
    }
}
