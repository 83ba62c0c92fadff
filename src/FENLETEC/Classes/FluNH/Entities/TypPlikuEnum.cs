/*
 * Declares five file types, from Nieustalony at 0 to XmlSigEnv at 4.
 */
namespace FENLETEC.Classes.FluNH.Entities
{
    /// <summary>
    /// Typ pliku
    /// </summary>
    public enum TypPlikuEnum
    {
        Nieustalony,
        Pdf,
        Xml,
        XmlSig,
        XmlSigEnv
    }
}
