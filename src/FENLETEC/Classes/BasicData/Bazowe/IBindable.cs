namespace FENLETEC.Classes.BasicData.Bazowe
{
    /// <summary>
    /// Gives a value and a display text, both as strings, for list binding.
    /// </summary>
    public interface IBindable
    {
        /// <summary>
        /// Zwracanie valu Membera w postaci string'a
        /// </summary>
        /// <returns></returns>
        string ValueMemberString();

        /// <summary>
        /// Zwracanie DisplayMembera jako typ string
        /// </summary>
        /// <returns></returns>
        string DisplayMemberString();
    }
}
