/*
 * Defines the paragraph kinds that OldDocument.ParseOld builds while reading a paragraph file.
 * Each class derives from OldAkapitBase, and its parameterless constructor sets Typ to its own
 * RodzajAkapituEnum member. ParseOld checks Typ to decide which bytes to read for a paragraph, and
 * it casts to these classes to fill their extra public fields. Classes with no fields of their own
 * carry only their type mark.
 */
using System;
using System.Xml.Serialization;
namespace FENLETEC.Classes
{
    public class AkapitText : OldAkapitBase
    {
        public AkapitText()
        {
            Typ = RodzajAkapituEnum.Text;
        }

        public AkapitText(string text)
        {


        }
     
    }
    public class AkapitOsoba : OldAkapitBase
    {
        /// <summary>
        /// Header text for a person paragraph, read by ParseOld from a length-prefixed byte string.
        /// </summary>
        public String TextNaglowka = "";
        /// <summary>
        /// Stays Nieokreslony unless the file has version 10, the only version whose person
        /// paragraphs carry an attribute byte.
        /// </summary>
        public AtrybutOsobyType Atrybut = AtrybutOsobyType.Nieokreslony;
        public Int16 WciecieNumerka = 0;
        public Int16 WciecieNazwiska = 0;

        public AkapitOsoba()
        {
            Typ = RodzajAkapituEnum.Osoba;
        }
    }

    public class AkapitParagraf : OldAkapitBase
    {
        /// <summary>
        /// ParseOld sets it when the paragraph goes into the repertory.
        /// </summary>
        public Boolean DoRepertorium = false;

        public AkapitParagraf()
        {
            Typ = RodzajAkapituEnum.Paragraf;
        }
    }

    public class AkapitOplata : OldAkapitBase
    {
        /// <summary>
        /// Rodzaj comes from an unsigned Int16, and StawkaVat from a double that is cast to the
        /// enum.
        /// </summary>
        public RodzajOplatyType Rodzaj;
        public StawkaVATType StawkaVat;
        public Decimal Kwota = 0.0m;

        public AkapitOplata()
        {
            Typ = RodzajAkapituEnum.Oplata;
        }
    }

    public class AkapitData : OldAkapitBase
    {
        public AkapitData()
        {
            Typ = RodzajAkapituEnum.Data;
        }
    }

    public class AkapitNaglowek : OldAkapitBase
    {
        public AkapitNaglowek()
        {
            Typ = RodzajAkapituEnum.Naglowek;
        }
    }

    public class AkapitStopka : OldAkapitBase
    {
        public AkapitStopka()
        {
            Typ = RodzajAkapituEnum.Stopka;
        }
    }

    public class AkapitFaktura : OldAkapitBase
    {
        public AkapitFaktura()
        {
            Typ = RodzajAkapituEnum.Faktura;
        }
    }
}
