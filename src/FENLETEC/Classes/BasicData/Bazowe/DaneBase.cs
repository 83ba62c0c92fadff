using System;

namespace FENLETEC.Classes.BasicData.Bazowe
{
    /// <summary>
    /// Klasa bazowa danych wiazanych z kontrolkami. Clone kopiuje wszystkie pola obiektu, wiec
    /// kopia zmieniana w jednej kontrolce nie zmienia oryginalu.
    /// </summary>
    public abstract class DaneBase : ICloneable
    {
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
