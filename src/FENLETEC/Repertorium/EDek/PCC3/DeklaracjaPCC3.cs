/*
 * Classes that build a PCC-3 declaration as a tree of plain objects for XmlSerializer.
 * DeklaracjaPCC3 is the root and holds the header, Podmiot1, the detailed positions, two Pouczenie
 * parts and the attachments. The header classes preset their form identifiers, schema version and
 * position codes in their constructors, so a new header needs only the variant, purpose value,
 * date and office code filled in. The remaining classes describe Polish and other addresses and
 * two kinds of identifier. Every member is a plain property over a private field with no
 * validation. XmlSerializer attributes on a few members decide which values become element text
 * and how the date is written.
 */
using System;
using FENLETEC.Classes.PCC2;

namespace FENLETEC.Repertorium.EDek.PCC3 {
    
    /// <summary>
    /// Root object of the declaration. Each property is one top-level part, serialized under the
    /// property's name.
    /// </summary>
    public class DeklaracjaPCC3 {
        
        private TNaglowek naglowekField;
        
        private DeklaracjaPodmiot1 podmiot1Field;
        
        private PozycjeSzczegolowe pozycjeSzczegoloweField;
        
        private DeklaracjaPouczenie1 pouczenie1Field;
        
        private DeklaracjaPouczenie2 pouczenie2Field;
        
        private DeklaracjaZalaczniki zalacznikiField;
        
        /// <summary>
        /// The constructor creates Zalaczniki, PozycjeSzczegolowe, Podmiot1 and Naglowek.
        /// Pouczenie1 and Pouczenie2 stay null until assigned, so code that reads them has to allow
        /// for null.
        /// </summary>
        public DeklaracjaPCC3() {
            this.zalacznikiField = new DeklaracjaZalaczniki();
            this.pozycjeSzczegoloweField = new PozycjeSzczegolowe();
            this.podmiot1Field = new DeklaracjaPodmiot1();
            this.naglowekField = new TNaglowek();
        }
        
        /// <summary>
        /// Assigning a header replaces the preset one. A header built with new TNaglowek() brings
        /// the same presets with it.
        /// </summary>
        public TNaglowek Naglowek {
            get {
                return this.naglowekField;
            }
            set {
                this.naglowekField = value;
            }
        }
        
        public DeklaracjaPodmiot1 Podmiot1 {
            get {
                return this.podmiot1Field;
            }
            set {
                this.podmiot1Field = value;
            }
        }
        
        public PozycjeSzczegolowe PozycjeSzczegolowe {
            get {
                return this.pozycjeSzczegoloweField;
            }
            set {
                this.pozycjeSzczegoloweField = value;
            }
        }
        
        public DeklaracjaPouczenie1 Pouczenie1 {
            get {
                return this.pouczenie1Field;
            }
            set {
                this.pouczenie1Field = value;
            }
        }
        
        public DeklaracjaPouczenie2 Pouczenie2 {
            get {
                return this.pouczenie2Field;
            }
            set {
                this.pouczenie2Field = value;
            }
        }
        
        public DeklaracjaZalaczniki Zalaczniki {
            get {
                return this.zalacznikiField;
            }
            set {
                this.zalacznikiField = value;
            }
        }
    }
    
    /// <summary>
    /// The constructor creates KodFormularza, CelZlozenia and Data with their fixed values preset.
    /// WariantFormularza stays 0 and KodUrzedu keeps the default of its type until they are set.
    /// </summary>
    public class TNaglowek {
        
        private TNaglowekKodFormularza kodFormularzaField;
        
        private sbyte wariantFormularzaField;
        
        private TNaglowekCelZlozenia celZlozeniaField;
        
        private TNaglowekData dataField;
        
        private TKodUS kodUrzeduField;
        
        public TNaglowek() {
            this.dataField = new TNaglowekData();
            this.celZlozeniaField = new TNaglowekCelZlozenia();
            this.kodFormularzaField = new TNaglowekKodFormularza();
        }
        
        public TNaglowekKodFormularza KodFormularza {
            get {
                return this.kodFormularzaField;
            }
            set {
                this.kodFormularzaField = value;
            }
        }
        
        /// <summary>
        /// As an sbyte, the variant can only hold values from -128 to 127.
        /// </summary>
        public sbyte WariantFormularza {
            get {
                return this.wariantFormularzaField;
            }
            set {
                this.wariantFormularzaField = value;
            }
        }
        
        public TNaglowekCelZlozenia CelZlozenia {
            get {
                return this.celZlozeniaField;
            }
            set {
                this.celZlozeniaField = value;
            }
        }
        
        public TNaglowekData Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        public TKodUS KodUrzedu {
            get {
                return this.kodUrzeduField;
            }
            set {
                this.kodUrzeduField = value;
            }
        }
    }
    
    /// <summary>
    /// Form-code part. Four string properties carry identifiers preset by the constructor, and
    /// Value carries the form code itself.
    /// </summary>
    public class TNaglowekKodFormularza {
        
        private string kodSystemowyField;
        
        private string kodPodatkuField;
        
        private string rodzajZobowiazaniaField;
        
        private string wersjaSchemyField;
        
        private TKodFormularza valueField;
        
        /// <summary>
        /// These four strings are the only values preset here. Value is not set and keeps the
        /// default of TKodFormularza.
        /// </summary>
        public TNaglowekKodFormularza() {
            this.kodSystemowyField = "PCC-3 (4)";
            this.kodPodatkuField = "PCC";
            this.rodzajZobowiazaniaField = "Z";
            this.wersjaSchemyField = "2-0E";
        }
        
        /// <summary>
        /// No XML attribute renames these members, and XmlSerializer uses member names as XML names
        /// by default, so they appear in lowercase in the output.
        /// </summary>
        public string kodSystemowy {
            get {
                return this.kodSystemowyField;
            }
            set {
                this.kodSystemowyField = value;
            }
        }
        
        public string kodPodatku {
            get {
                return this.kodPodatkuField;
            }
            set {
                this.kodPodatkuField = value;
            }
        }
        
        public string rodzajZobowiazania {
            get {
                return this.rodzajZobowiazaniaField;
            }
            set {
                this.rodzajZobowiazaniaField = value;
            }
        }
        
        public string wersjaSchemy {
            get {
                return this.wersjaSchemyField;
            }
            set {
                this.wersjaSchemyField = value;
            }
        }
        
        /// <summary>
        /// XmlText writes Value as the text content of the KodFormularza element instead of as a
        /// child element.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public TKodFormularza Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <summary>
    /// A smaller header with only the form code and the variant. WariantFormularza starts at 0.
    /// </summary>
    public class TNaglowek_ORDZU {
        
        private TNaglowek_ORDZUKodFormularza kodFormularzaField;
        
        private sbyte wariantFormularzaField;
        
        public TNaglowek_ORDZU() {
            this.kodFormularzaField = new TNaglowek_ORDZUKodFormularza();
        }
        
        public TNaglowek_ORDZUKodFormularza KodFormularza {
            get {
                return this.kodFormularzaField;
            }
            set {
                this.kodFormularzaField = value;
            }
        }
        
        public sbyte WariantFormularza {
            get {
                return this.wariantFormularzaField;
            }
            set {
                this.wariantFormularzaField = value;
            }
        }
    }
    
    /// <summary>
    /// Form-code part of the smaller header. It has the same preset pattern but no kodPodatku or
    /// rodzajZobowiazania, and its Value is a TKodFormularza_ZU.
    /// </summary>
    public class TNaglowek_ORDZUKodFormularza {
        
        private string kodSystemowyField;
        
        private string wersjaSchemyField;
        
        private TKodFormularza_ZU valueField;
        
        /// <summary>
        /// Only kodSystemowy and wersjaSchemy are preset. Value keeps the default of its type.
        /// </summary>
        public TNaglowek_ORDZUKodFormularza() {
            this.kodSystemowyField = "ORD-ZU (2)";
            this.wersjaSchemyField = "2-0E";
        }
        
        public string kodSystemowy {
            get {
                return this.kodSystemowyField;
            }
            set {
                this.kodSystemowyField = value;
            }
        }
        
        public string wersjaSchemy {
            get {
                return this.wersjaSchemyField;
            }
            set {
                this.wersjaSchemyField = value;
            }
        }
        
        /// <summary>
        /// As in TNaglowekKodFormularza, Value becomes the element's text content.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public TKodFormularza_ZU Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <summary>
    /// Unlike TAdresPolski, this class has no Wojewodztwo, Powiat, Gmina or Poczta and no
    /// constructor, so KodKraju keeps the default of TKodKraju until it is set. All strings start
    /// as null.
    /// </summary>
    public class TAdresZagraniczny {
        
        private TKodKraju kodKrajuField;
        
        private string kodPocztowyField;
        
        private string miejscowoscField;
        
        private string ulicaField;
        
        private string nrDomuField;
        
        private string nrLokaluField;
        
        public TKodKraju KodKraju {
            get {
                return this.kodKrajuField;
            }
            set {
                this.kodKrajuField = value;
            }
        }
    
        public string KodPocztowy {
            get {
                return this.kodPocztowyField;
            }
            set {
                this.kodPocztowyField = value;
            }
        }
        
        public string Miejscowosc {
            get {
                return this.miejscowoscField;
            }
            set {
                this.miejscowoscField = value;
            }
        }

        public string Ulica {
            get {
                return this.ulicaField;
            }
            set {
                this.ulicaField = value;
            }
        }
        
        public string NrDomu {
            get {
                return this.nrDomuField;
            }
            set {
                this.nrDomuField = value;
            }
        }
        
        public string NrLokalu {
            get {
                return this.nrLokaluField;
            }
            set {
                this.nrLokaluField = value;
            }
        }
    }
    
    /// <summary>
    /// Carries the shared address fields plus Wojewodztwo, Powiat, Gmina and Poczta. All strings
    /// start as null.
    /// </summary>
    public class TAdresPolski {
        
        private TKodKraju kodKrajuField;
        
        private string wojewodztwoField;
        
        private string powiatField;
        
        private string gminaField;
        
        private string ulicaField;
        
        private string nrDomuField;
        
        private string nrLokaluField;
        
        private string miejscowoscField;
        
        private string kodPocztowyField;
        
        private string pocztaField;
        
        /// <summary>
        /// KodKraju is preset to PL, so only a different country has to be assigned.
        /// </summary>
        public TAdresPolski() {
            this.kodKrajuField = TKodKraju.PL;
        }
        
        public TKodKraju KodKraju {
            get {
                return this.kodKrajuField;
            }
            set {
                this.kodKrajuField = value;
            }
        }
        
        public string Wojewodztwo {
            get {
                return this.wojewodztwoField;
            }
            set {
                this.wojewodztwoField = value;
            }
        }
        
        public string Powiat {
            get {
                return this.powiatField;
            }
            set {
                this.powiatField = value;
            }
        }
        public string Gmina {
            get {
                return this.gminaField;
            }
            set {
                this.gminaField = value;
            }
        }
        public string Ulica {
            get {
                return this.ulicaField;
            }
            set {
                this.ulicaField = value;
            }
        }
        public string NrDomu {
            get {
                return this.nrDomuField;
            }
            set {
                this.nrDomuField = value;
            }
        }
        public string NrLokalu {
            get {
                return this.nrLokaluField;
            }
            set {
                this.nrLokaluField = value;
            }
        }
        
        public string Miejscowosc {
            get {
                return this.miejscowoscField;
            }
            set {
                this.miejscowoscField = value;
            }
        }
        
        public string KodPocztowy {
            get {
                return this.kodPocztowyField;
            }
            set {
                this.kodPocztowyField = value;
            }
        }
        
        public string Poczta {
            get {
                return this.pocztaField;
            }
            set {
                this.pocztaField = value;
            }
        }
    }
    
    /// <summary>
    /// Item is typed as object, so any object can be stored in it. Code that reads it has to check
    /// the runtime type before casting.
    /// </summary>
    public class TAdres {
        
        private object itemField;
        
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }

    /// <summary>
    /// Three plain strings. Nothing here checks the format of NIP or REGON.
    /// </summary>
    public class TIdentyfikatorOsobyNiefizycznej {
        
        private string nIPField;
        
        private string pelnaNazwaField;
        
        private string rEGONField;
        
        public string NIP {
            get {
                return this.nIPField;
            }
            set {
                this.nIPField = value;
            }
        }
        
        public string PelnaNazwa {
            get {
                return this.pelnaNazwaField;
            }
            set {
                this.pelnaNazwaField = value;
            }
        }
        
        public string REGON {
            get {
                return this.rEGONField;
            }
            set {
                this.rEGONField = value;
            }
        }
    }
    
    /// <summary>
    /// Item holds a single string whose XML element name is chosen at run time. It sits next to the
    /// name fields and the birth date.
    /// </summary>
    public class TIdentyfikatorOsobyFizycznej1 {
        
        private string itemField;
        
        private ItemChoiceType itemElementNameField;
        
        private string imiePierwszeField;
        
        private string nazwiskoField;
        
        private System.DateTime dataUrodzeniaField;
        
        /// <summary>
        /// XmlChoiceIdentifier ties Item to ItemElementName. The serializer writes the string under
        /// the element name that the enum value selects, and when reading it sets the enum to the
        /// element it found.
        /// </summary>
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <summary>
        /// XmlIgnore keeps the selector itself out of the XML. It only steers how Item is named, so
        /// it has to be set together with Item.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
        
        public string ImiePierwsze {
            get {
                return this.imiePierwszeField;
            }
            set {
                this.imiePierwszeField = value;
            }
        }
        
        public string Nazwisko {
            get {
                return this.nazwiskoField;
            }
            set {
                this.nazwiskoField = value;
            }
        }
        
        /// <summary>
        /// A non-nullable DateTime, so an unset birth date is DateTime.MinValue and is still
        /// written like any other value.
        /// </summary>
        public System.DateTime DataUrodzenia {
            get {
                return this.dataUrodzeniaField;
            }
            set {
                this.dataUrodzeniaField = value;
            }
        }
    }

    /// <summary>
    /// poz is preset to "P_6" by the constructor. Value, the element text, starts at 0 until it is
    /// set.
    /// </summary>
    public class TNaglowekCelZlozenia {
        
        private string pozField;
        
        private sbyte valueField;
        
        public TNaglowekCelZlozenia() {
            this.pozField = "P_6";
        }
        
        public string poz {
            get {
                return this.pozField;
            }
            set {
                this.pozField = value;
            }
        }
        
        /// <summary>
        /// Like the other Value members, this is written as the element's text content.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public sbyte Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <summary>
    /// poz is preset to "P_4" by the constructor. Value is the element text and starts as
    /// DateTime.MinValue.
    /// </summary>
    public class TNaglowekData {
        
        private string pozField;
        
        private System.DateTime valueField;
        
        public TNaglowekData() {
            this.pozField = "P_4";
        }
        
        public string poz {
            get {
                return this.pozField;
            }
            set {
                this.pozField = value;
            }
        }
        
        /// <summary>
        /// DataType "date" writes only the date part, in yyyy-MM-dd form, and drops the time of
        /// day.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute(DataType="date")]
        public System.DateTime Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
