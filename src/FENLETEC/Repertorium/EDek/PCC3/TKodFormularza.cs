using System.Xml.Serialization;

namespace FENLETEC.Repertorium.EDek.PCC3 {

    /// <summary>
    /// Form code of the PCC-3 declaration; the PCC-2 form has its own enum in FENLETEC.Classes.PCC2.
    /// </summary>
    public enum TKodFormularza {
        
        [System.Xml.Serialization.XmlEnumAttribute("PCC-3")]
        PCC3,
    }
}
