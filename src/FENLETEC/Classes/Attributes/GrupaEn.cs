/*
 * Declares seven group values, from Data at 0 to Inne at 6.
 */
using FENLETEC.Classes.Configuration.Repertorium;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.Attributes
{
    public enum GrupaEn
    {
        Data,
        Oplata,
        Osoba,
        Paragraf,
        Text,
        Tytul,
        Inne
    }
}
