/*
 * Plain data holders for a declaration: the subject with its identity and address, the numbered
 * detail positions, and the ORD-ZU attachment, laid out for XmlSerializer. Every property is a
 * bare get/set over a private field with no validation, so values reach the output exactly as they
 * were assigned. Several constructors create their nested objects and set string defaults, so a
 * new DeklaracjaPodmiot1 or DeklaracjaZalaczniki can be filled in through its property chain
 * without null checks. Some value-type positions follow the XmlSerializer Specified convention,
 * where a paired bool flag decides whether the element is written at all.
 */
namespace FENLETEC.Repertorium.EDek.PCC3
{
    /// <summary>
    /// Subject of the declaration: an identity held in Item, an address, and a role string.
    /// </summary>
    public class DeklaracjaPodmiot1 
    {
        /// <summary>
        /// Typed as object, so nothing in this class restricts what is stored here; unlike the
        /// address, it starts null.
        /// </summary>
        private object itemField;

        private DeklaracjaPodmiot1AdresZamieszkaniaSiedziby adresZamieszkaniaSiedzibyField;

        private string rolaField;

        /// <summary>
        /// The address is created here so callers can fill its fields at once, and rola starts as
        /// "Podatnik" until the setter replaces it.
        /// </summary>
        public DeklaracjaPodmiot1()
        {
            this.adresZamieszkaniaSiedzibyField = new DeklaracjaPodmiot1AdresZamieszkaniaSiedziby();
            this.rolaField = "Podatnik";
        }

        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        public DeklaracjaPodmiot1AdresZamieszkaniaSiedziby AdresZamieszkaniaSiedziby
        {
            get
            {
                return this.adresZamieszkaniaSiedzibyField;
            }
            // Assigning null discards the address created by the constructor, and nothing here
            // recreates it.
            set
            {
                this.adresZamieszkaniaSiedzibyField = value;
            }
        }

        public string rola
        {
            get
            {
                return this.rolaField;
            }
            set
            {
                this.rolaField = value;
            }
        }
    }

    /// <summary>
    /// Adds ImieOjca and ImieMatki to the members inherited from TIdentyfikatorOsobyFizycznej1;
    /// both start null.
    /// </summary>
    public class DeklaracjaPodmiot1OsobaFizyczna : TIdentyfikatorOsobyFizycznej1
    {

        private string imieOjcaField;

        private string imieMatkiField;

        public string ImieOjca
        {
            get
            {
                return this.imieOjcaField;
            }
            set
            {
                this.imieOjcaField = value;
            }
        }

        public string ImieMatki
        {
            get
            {
                return this.imieMatkiField;
            }
            set
            {
                this.imieMatkiField = value;
            }
        }
    }

    /// <summary>
    /// Adds only SkroconaNazwa to TIdentyfikatorOsobyNiefizycznej, and it stays null until it is
    /// set.
    /// </summary>
    public class DeklaracjaPodmiot1OsobaNiefizyczna : TIdentyfikatorOsobyNiefizycznej
    {
        private string skroconaNazwaField;

        public string SkroconaNazwa
        {
            get
            {
                return this.skroconaNazwaField;
            }
            set
            {
                this.skroconaNazwaField = value;
            }
        }
    }

    /// <summary>
    /// Extends TAdres with rodzajAdresu, which the constructor sets to "RAD", so an address created
    /// by DeklaracjaPodmiot1 already carries that value.
    /// </summary>
    public class DeklaracjaPodmiot1AdresZamieszkaniaSiedziby : TAdres
    {

        private string rodzajAdresuField;

        public DeklaracjaPodmiot1AdresZamieszkaniaSiedziby()
        {
            this.rodzajAdresuField = "RAD";
        }

        public string rodzajAdresu
        {
            get
            {
                return this.rodzajAdresuField;
            }
            set
            {
                this.rodzajAdresuField = value;
            }
        }
    }

    /// <summary>
    /// Flat set of declaration positions with one property per position. The sbyte and decimal
    /// members can never be null and hold 0 by default, while the string members start null.
    /// </summary>
    public class PozycjeSzczegolowe
    {
        /// <summary>
        /// sbyte positions hold -128 to 127. Storing a larger int needs an explicit cast, which
        /// wraps in an unchecked context: 200 becomes -56.
        /// </summary>
        private sbyte p_7Field;

        private sbyte p_21Field;

        private sbyte p_22Field;

        /// <summary>
        /// The P_22 and P_23 flags default to false, so those positions are left out of the output
        /// until a caller sets the flag to true along with the value.
        /// </summary>
        private bool p_22FieldSpecified;

        private sbyte p_23Field;

        private bool p_23FieldSpecified;

        private string p_24Field;

        private string p_25Field;

        /// <summary>
        /// decimal keeps exact base-10 values, and no rounding happens in this class, so any
        /// rounding must be done before assignment.
        /// </summary>
        private decimal p_26Field;

        private string p_27Field;

        private string p_28Field;

        private decimal p_29Field;

        private string p_30Field;

        private string p_31Field;

        private decimal p_32Field;

        private string p_33Field;

        private string p_34Field;

        private decimal p_35Field;

        private string p_36Field;

        private string p_37Field;

        private decimal p_38Field;

        private string p_39Field;

        private string p_40AField;

        private string p_40Field;

        private decimal p_41Field;

        private string p_42Field;

        private string p_43Field;

        private sbyte p_44Field;

        private sbyte p_45Field;

        private string p_46Field;

        private decimal p_47Field;

        /// <summary>
        /// P_47 to P_50 are the only decimal positions with Specified flags. P_26, P_29, P_32,
        /// P_35, P_38, P_41 and P_51 have none, so they are written even when they are 0.
        /// </summary>
        private bool p_47FieldSpecified;

        private decimal p_48Field;

        private bool p_48FieldSpecified;

        private decimal p_49Field;

        private bool p_49FieldSpecified;

        private decimal p_50Field;

        private bool p_50FieldSpecified;

        private decimal p_51Field;

        private string p_52Field;

        private string p_53Field;

        private string p_54Field;

        private string p_55Field;

        private string p_56Field;

        private string p_57Field;

        private string p_58Field;

        private string p_59Field;

        private string p_60Field;

        private string p_61Field;

        private string p_62Field;

        private string p_63Field;

        /// <summary>
        /// sbyte with no Specified flag, so it is always serialized, and as 0 if it was never set.
        /// </summary>
        public sbyte P_7
        {
            get
            {
                return this.p_7Field;
            }
            set
            {
                this.p_7Field = value;
            }
        }

        public sbyte P_21
        {
            get
            {
                return this.p_21Field;
            }
            set
            {
                this.p_21Field = value;
            }
        }

        public sbyte P_22
        {
            get
            {
                return this.p_22Field;
            }
            set
            {
                this.p_22Field = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps the flag itself out of the output. Under the XmlSerializer Specified
        /// convention it decides whether P_22 is emitted, so assigning P_22 alone is not enough.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_22Specified
        {
            get
            {
                return this.p_22FieldSpecified;
            }
            set
            {
                this.p_22FieldSpecified = value;
            }
        }

        public sbyte P_23
        {
            get
            {
                return this.p_23Field;
            }
            set
            {
                this.p_23Field = value;
            }
        }

        /// <summary>
        /// Same pattern for P_23: unless P_23Specified is set to true, the value is dropped from
        /// the output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_23Specified
        {
            get
            {
                return this.p_23FieldSpecified;
            }
            set
            {
                this.p_23FieldSpecified = value;
            }
        }

        /// <summary>
        /// String positions such as this one are left out of XmlSerializer output while null, but
        /// an empty string is still written as an empty element.
        /// </summary>
        public string P_24
        {
            get
            {
                return this.p_24Field;
            }
            set
            {
                this.p_24Field = value;
            }
        }

        public string P_25
        {
            get
            {
                return this.p_25Field;
            }
            set
            {
                this.p_25Field = value;
            }
        }

        /// <summary>
        /// First decimal position without a flag, so its default of 0 is written even if the caller
        /// never sets it.
        /// </summary>
        public decimal P_26
        {
            get
            {
                return this.p_26Field;
            }
            set
            {
                this.p_26Field = value;
            }
        }

        public string P_27
        {
            get
            {
                return this.p_27Field;
            }
            set
            {
                this.p_27Field = value;
            }
        }

        public string P_28
        {
            get
            {
                return this.p_28Field;
            }
            set
            {
                this.p_28Field = value;
            }
        }

        public decimal P_29
        {
            get
            {
                return this.p_29Field;
            }
            set
            {
                this.p_29Field = value;
            }
        }

        public string P_30
        {
            get
            {
                return this.p_30Field;
            }
            set
            {
                this.p_30Field = value;
            }
        }

        public string P_31
        {
            get
            {
                return this.p_31Field;
            }
            set
            {
                this.p_31Field = value;
            }
        }

        public decimal P_32
        {
            get
            {
                return this.p_32Field;
            }
            set
            {
                this.p_32Field = value;
            }
        }

        public string P_33
        {
            get
            {
                return this.p_33Field;
            }
            set
            {
                this.p_33Field = value;
            }
        }

        public string P_34
        {
            get
            {
                return this.p_34Field;
            }
            set
            {
                this.p_34Field = value;
            }
        }

        public decimal P_35
        {
            get
            {
                return this.p_35Field;
            }
            set
            {
                this.p_35Field = value;
            }
        }

        public string P_36
        {
            get
            {
                return this.p_36Field;
            }
            set
            {
                this.p_36Field = value;
            }
        }

        public string P_37
        {
            get
            {
                return this.p_37Field;
            }
            set
            {
                this.p_37Field = value;
            }
        }

        public decimal P_38
        {
            get
            {
                return this.p_38Field;
            }
            set
            {
                this.p_38Field = value;
            }
        }

        public string P_39
        {
            get
            {
                return this.p_39Field;
            }
            set
            {
                this.p_39Field = value;
            }
        }

        public string P_40A
        {
            get
            {
                return this.p_40AField;
            }
            set
            {
                this.p_40AField = value;
            }
        }

        public string P_40
        {
            get
            {
                return this.p_40Field;
            }
            set
            {
                this.p_40Field = value;
            }
        }

        public decimal P_41
        {
            get
            {
                return this.p_41Field;
            }
            set
            {
                this.p_41Field = value;
            }
        }

        public string P_42
        {
            get
            {
                return this.p_42Field;
            }
            set
            {
                this.p_42Field = value;
            }
        }

        public string P_43
        {
            get
            {
                return this.p_43Field;
            }
            set
            {
                this.p_43Field = value;
            }
        }

        /// <summary>
        /// P_44 and P_45 are unflagged sbyte positions, like P_7 and P_21, and are always written.
        /// </summary>
        public sbyte P_44
        {
            get
            {
                return this.p_44Field;
            }
            set
            {
                this.p_44Field = value;
            }
        }

        public sbyte P_45
        {
            get
            {
                return this.p_45Field;
            }
            set
            {
                this.p_45Field = value;
            }
        }

        public string P_46
        {
            get
            {
                return this.p_46Field;
            }
            set
            {
                this.p_46Field = value;
            }
        }

        public decimal P_47
        {
            get
            {
                return this.p_47Field;
            }
            set
            {
                this.p_47Field = value;
            }
        }

        /// <summary>
        /// P_47Specified to P_50Specified work like P_22Specified, each paired with the decimal
        /// declared just before it; a caller must set both the value and the flag.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_47Specified
        {
            get
            {
                return this.p_47FieldSpecified;
            }
            set
            {
                this.p_47FieldSpecified = value;
            }
        }

        public decimal P_48
        {
            get
            {
                return this.p_48Field;
            }
            set
            {
                this.p_48Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_48Specified
        {
            get
            {
                return this.p_48FieldSpecified;
            }
            set
            {
                this.p_48FieldSpecified = value;
            }
        }

        public decimal P_49
        {
            get
            {
                return this.p_49Field;
            }
            set
            {
                this.p_49Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_49Specified
        {
            get
            {
                return this.p_49FieldSpecified;
            }
            set
            {
                this.p_49FieldSpecified = value;
            }
        }

        public decimal P_50
        {
            get
            {
                return this.p_50Field;
            }
            set
            {
                this.p_50Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool P_50Specified
        {
            get
            {
                return this.p_50FieldSpecified;
            }
            set
            {
                this.p_50FieldSpecified = value;
            }
        }

        /// <summary>
        /// Unflagged decimal, unlike the P_47 to P_50 group before it, so it is written as 0 when
        /// unset.
        /// </summary>
        public decimal P_51
        {
            get
            {
                return this.p_51Field;
            }
            set
            {
                this.p_51Field = value;
            }
        }

        /// <summary>
        /// P_52 to P_63 are plain strings with no defaults, so each stays null and is omitted until
        /// it is assigned.
        /// </summary>
        public string P_52
        {
            get
            {
                return this.p_52Field;
            }
            set
            {
                this.p_52Field = value;
            }
        }

        public string P_53
        {
            get
            {
                return this.p_53Field;
            }
            set
            {
                this.p_53Field = value;
            }
        }

        public string P_54
        {
            get
            {
                return this.p_54Field;
            }
            set
            {
                this.p_54Field = value;
            }
        }

        public string P_55
        {
            get
            {
                return this.p_55Field;
            }
            set
            {
                this.p_55Field = value;
            }
        }

        public string P_56
        {
            get
            {
                return this.p_56Field;
            }
            set
            {
                this.p_56Field = value;
            }
        }

        public string P_57
        {
            get
            {
                return this.p_57Field;
            }
            set
            {
                this.p_57Field = value;
            }
        }

        public string P_58
        {
            get
            {
                return this.p_58Field;
            }
            set
            {
                this.p_58Field = value;
            }
        }

        public string P_59
        {
            get
            {
                return this.p_59Field;
            }
            set
            {
                this.p_59Field = value;
            }
        }

        public string P_60
        {
            get
            {
                return this.p_60Field;
            }
            set
            {
                this.p_60Field = value;
            }
        }

        public string P_61
        {
            get
            {
                return this.p_61Field;
            }
            set
            {
                this.p_61Field = value;
            }
        }

        public string P_62
        {
            get
            {
                return this.p_62Field;
            }
            set
            {
                this.p_62Field = value;
            }
        }

        public string P_63
        {
            get
            {
                return this.p_63Field;
            }
            set
            {
                this.p_63Field = value;
            }
        }
    }

    /// <summary>
    /// Attachment container. Its constructor starts a chain of eager creation through
    /// Zalacznik_ORDZU, Zalacznik_ORDZUPozycjeSzczegolowe and P_13, so P_13.Value can be set on a
    /// new instance directly.
    /// </summary>
    public class DeklaracjaZalaczniki
    {
        private Zalacznik_ORDZU zalacznik_ORDZUField;

        public DeklaracjaZalaczniki()
        {
            this.zalacznik_ORDZUField = new Zalacznik_ORDZU();
        }

        public Zalacznik_ORDZU Zalacznik_ORDZU
        {
            get
            {
                return this.zalacznik_ORDZUField;
            }
            // Replacing the attachment with null breaks that chain, and later access through it
            // throws a NullReferenceException.
            set
            {
                this.zalacznik_ORDZUField = value;
            }
        }
    }

    /// <summary>
    /// Both parts are created in the constructor; Naglowek gets a TNaglowek_ORDZU built with its
    /// parameterless constructor.
    /// </summary>
    public class Zalacznik_ORDZU
    {
        private TNaglowek_ORDZU naglowekField;

        private Zalacznik_ORDZUPozycjeSzczegolowe pozycjeSzczegoloweField;

        public Zalacznik_ORDZU()
        {
            this.pozycjeSzczegoloweField = new Zalacznik_ORDZUPozycjeSzczegolowe();
            this.naglowekField = new TNaglowek_ORDZU();
        }

        public TNaglowek_ORDZU Naglowek
        {
            get
            {
                return this.naglowekField;
            }
            set
            {
                this.naglowekField = value;
            }
        }

        public Zalacznik_ORDZUPozycjeSzczegolowe PozycjeSzczegolowe
        {
            get
            {
                return this.pozycjeSzczegoloweField;
            }
            set
            {
                this.pozycjeSzczegoloweField = value;
            }
        }
    }

    /// <summary>
    /// Holds only P_13, which is created eagerly so its Value is reachable at once.
    /// </summary>
    public class Zalacznik_ORDZUPozycjeSzczegolowe
    {

        private Zalacznik_ORDZUPozycjeSzczegoloweP_13 p_13Field;

        public Zalacznik_ORDZUPozycjeSzczegolowe()
        {
            this.p_13Field = new Zalacznik_ORDZUPozycjeSzczegoloweP_13();
        }

        public Zalacznik_ORDZUPozycjeSzczegoloweP_13 P_13
        {
            get
            {
                return this.p_13Field;
            }
            set
            {
                this.p_13Field = value;
            }
        }
    }

    public class Zalacznik_ORDZUPozycjeSzczegoloweP_13
    {

        private string valueField;
        /// <summary>
        /// XmlText writes Value as the text content of the P_13 element rather than as a child
        /// element, so P_13 serializes as one element whose body is this string.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
}
