namespace FENLETEC.Classes
{
    /// <summary>
    /// Zakres dat
    /// </summary>
    public enum ZakresDat
    {
        /// <summary>
        /// Aktualny dzień
        /// </summary>
        CurrentDay,
        /// <summary>
        /// Ostatni dzień
        /// </summary>
        LastDay,
        /// <summary>
        /// Aktualny tydzień
        /// </summary>
        CurrentWeek,
        /// <summary>
        /// Ostatni tydzień
        /// </summary>
        LastWeek,
        /// <summary>
        /// Aktualny miesiąc
        /// </summary>
        CurrentMonth,
        /// <summary>
        /// Ostatni miesiąc
        /// </summary>
        LastMonth,
        /// <summary>
        /// Aktualny rok
        /// </summary>
        CurrentYear,
        /// <summary>
        /// Ostatni rok
        /// </summary>
        LastYear
    };
}
