namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Typ zakresu
    /// </summary>
    public enum TypZakresuEnum
    {
        /// <summary>
        /// nieustalona wartość
        /// </summary>
        Nieustalony,
        /// <summary>
        /// zakres dzienny
        /// </summary>
        Dzien,
        /// <summary>
        /// zakres tygodniowy
        /// </summary>
        Tydzien,
        /// <summary>
        /// zakres miesięczny
        /// </summary>
        Miesiac,
        /// <summary>
        /// zakres kwartalny
        /// </summary>
        Kwartal,
        /// <summary>
        /// zakres polroczny
        /// </summary>
        Polrocze,
        /// <summary>
        /// zakres roczny
        /// </summary>
        Rok,
        /// <summary>
        /// zakres określony
        /// </summary>
        Zakres
    }
}
