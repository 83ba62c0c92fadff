namespace FENLETEC
{
    /// <summary>
    /// Rodzaj klienta, zapisywany liczbą w kolumnie klient.rodzaj (5 to gmina, jak w rodzaj_klienta).
    /// </summary>
    public enum ERodzajKlienta
    {
        Prywatny = 0
    }
}
