using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace FENLETEC.Classes.PCC2 {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://crd.gov.pl/wzor/2016/01/22/3133/")]
    public enum DeklaracjaOswiadczenie {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Oświadczam, że podana kwota z poz. 29 jest zgodna z kwotami wykazanymi w prowadzonym rej" +
            "estrze.")]
        Oświadczamżepodanakwotazpoz29jestzgodnazkwotamiwykazanymiwprowadzonymrejestrze,
    }
}
