namespace ICSharpCode.SharpZipLib.Zip
{
    /// <summary>
    /// ZipException wyrzucany podczas błędu odczytu/zapisu archiwów ZIP.
    /// </summary>
    public class ZipException : SharpZipBaseException
    {
        /// <summary>
        /// Inicjalizacja nowej instancji klasy <see cref="ZipException"> </see> bez treści komunikatu.
        /// </summary>
        public ZipException()
        { }

        /// <summary>
        /// Inicjalizuje nową instancję klasy <see cref="ZipException"> </see> z podanym komunikatem.
        /// </summary>
        /// <param name="msg">Komunikat opisujący wyjątek.</param>
        public ZipException(string msg) : base(msg) { }
    }
}
