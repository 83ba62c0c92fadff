namespace FENLETEC.Classes.FluNH.Entities
{
    /// <summary>
    /// Typ Zakresu
    /// </summary>
    public enum TypZakresuEnum
    {
        /// <summary>
        /// Zakres nie określony
        /// </summary>
        Nieustalony,
        /// <summary>
        /// Zakres dzienny
        /// </summary>
        Dzien,
        /// <summary>
        /// Zakres tygodniowy
        /// </summary>
        Tydzien,
        /// <summary>
        /// Zakres miesięczny
        /// </summary>
        Miesiac,
        /// <summary>
        /// Zakres kwartalny
        /// </summary>
        Kwartal,
        /// <summary>
        /// Zakres polroczny
        /// </summary>
        Polrocze,
        /// <summary>
        /// Zakres roczny
        /// </summary>
        Rok,
        /// <summary>
        /// Zakres z/do
        /// </summary>
        Zakres
    }
}
