namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Grubość ramki z każdej strony.
    /// </summary>
    public struct Rant
    {
        public float Left;
        public float Right;
        public float Top;
        public float Bottom;
    }
}
