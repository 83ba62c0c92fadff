namespace FENLETEC.Classes.BasicData.Bazowe
{
    /// <summary>
    /// Objects that build their own UPDATE, INSERT and DELETE queries and can save or delete
    /// themselves.
    /// </summary>
    public interface IDaneDBBase
    {
        /// <summary>
        /// Query UPDATE
        /// </summary>
        /// <returns></returns>
        string UpdateQuery();

        /// <summary>
        /// Query INSERT
        /// </summary>
        /// <returns></returns>
        string InsertQuery();

        /// <summary>
        /// Query DELETE
        /// </summary>
        /// <returns></returns>
        string DeleteQuery();

        int Save();
        int Delete();
    }
}
