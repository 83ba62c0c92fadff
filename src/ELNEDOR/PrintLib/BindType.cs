namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Strona oprawy (Left: lewy margines powiększony na oprawę).
    /// </summary>
    public enum BindType
    {
        None,
        Left
    }
}
