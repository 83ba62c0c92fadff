namespace FENLETEC
{
    /// <summary>
    /// Stan sprawdzenia danych klienta, zapisywany jedną cyfrą w kolumnie klient.walidacja.
    /// </summary>
    public enum EWalidacja
    {
        DaneMarniePoprawne = 0
    }
}
