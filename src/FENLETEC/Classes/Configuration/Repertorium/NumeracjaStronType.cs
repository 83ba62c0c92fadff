/*
 * Declares two page numbering styles: Str1A1B is 0, Str123 is 1.
 */
namespace FENLETEC.Classes.Configuration.Repertorium
{
    public enum NumeracjaStronType
    {
        Str1A1B,
        Str123
    }
}
