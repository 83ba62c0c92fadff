namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Status rodzaju czynności (kolumna rodzaj.status).
    /// </summary>
    public sealed class StatusRodzaju
    {
        public enum Typ
        {
            /// <summary>
            /// rodzaj z numerem statystycznym (rodzaj.status=1)
            /// </summary>
            AKTYWNY = 1,
            /// <summary>
            /// rodzaj specjalny: akt notarialny, wypis, inne czynności
            /// </summary>
            SPECJALNY = 2
        }
    }
}
