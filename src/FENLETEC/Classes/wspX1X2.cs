namespace FENLETEC.Classes
{
    /// <summary>
    /// Wspolrzedne pola formularza aktu notarialnego (klientWspPol).
    /// </summary>
    public struct wspX1X2
    {
    }
}
