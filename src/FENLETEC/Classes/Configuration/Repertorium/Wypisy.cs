/*
 * Holds the settings for document extracts: a fee per page and flags for grouping, charging the
 * fee to the tax office, showing page counts and reading extracts from the deed. It also holds ten
 * short confirmation labels, one per recipient. Each public property carries a Configuration
 * attribute that names an XML element and its value kind. ReadConfiguration starts from the
 * defaults of the parameterless constructor and passes each node it reads to SetParameter.
 * Elements missing from the file therefore keep their default.
 */
using System;
using System.Xml;

using FENLETEC.Classes.Attributes;

namespace FENLETEC.Classes.Configuration.Repertorium
{ 
    public sealed class Wypisy : ConfigurationBase
    {       
        #region Deklaracja zmiennych

        /// <summary>
        /// The fee per page of an extract; ToString shows it with two decimals.
        /// </summary>
        private double oplata;
        /// <summary>
        /// strony backs PokazLiczbeStron and czytaj backs CzytajZAktu; the other two flags share
        /// their property's name.
        /// </summary>
        private bool grupuj, oplataUS, strony, czytaj;      
        /// <summary>
        /// The ten label fields each default to a short code set in the parameterless constructor.
        /// </summary>
        private string potwierdzenieKlient;
        private string potwierdzenieKsiegi;
        private string potwierdzenieGeodezja;
        private string potwierdzenieSpoldzielnia;
        private string potwierdzenieSkarbowy;
        private string potwierdzenieGmina;
        private string potwierdzenieMinisterstwo;
        private string potwierdzenieAgencja;
        private string potwierdzenieKRUS;
        private string potwierdzenieINNE;

        #endregion

        #region Implementacja metod z ConfigurationBase

        /// <summary>
        /// Marked as Currency, unlike the four flags below, which are Boolean.
        /// </summary>
        [Configuration("Oplata", ConfigurationAttribute.ConfigurationType.Element,
                                 ConfigurationAttribute.ElementType.Currency)]
        public double Oplata
        {
            get { return oplata; }
            set { oplata = value; }
        }
        /// <summary>
        /// Defaults to true, as do the other three flags.
        /// </summary>
        [Configuration("Grupuj", ConfigurationAttribute.ConfigurationType.Element,
                                 ConfigurationAttribute.ElementType.Boolean)]
        public bool Grupuj
        {
            get { return grupuj; }
            set { grupuj = value; }
        }
        [Configuration("OplataUS", ConfigurationAttribute.ConfigurationType.Element,
                                 ConfigurationAttribute.ElementType.Boolean)]
        public bool OplataUS
        {
            get { return oplataUS; }
            set { oplataUS = value; }
        }
        /// <summary>
        /// The element name LiczbaStron differs from the property name, so configuration files must
        /// use LiczbaStron.
        /// </summary>
        [Configuration("LiczbaStron", ConfigurationAttribute.ConfigurationType.Element,
                                      ConfigurationAttribute.ElementType.Boolean)]
        public bool PokazLiczbeStron
        {
            get { return strony; }
            set { strony = value; }
        }
        [Configuration("CzytajZAktu", ConfigurationAttribute.ConfigurationType.Element,
                                      ConfigurationAttribute.ElementType.Boolean)]
        public bool CzytajZAktu
        {
            get { return czytaj; }
            set { czytaj = value; }
        }
        /// <summary>
        /// Label for the client's copy; it defaults to STRON.
        /// </summary>
        [Configuration("PotwierdzenieKlient", ConfigurationAttribute.ConfigurationType.Element,
                                              ConfigurationAttribute.ElementType.Character)]
        public string PotwierdzenieKlient
        {
            get { return potwierdzenieKlient; }
            set { potwierdzenieKlient = value; }
        }
        /// <summary>
        /// Label for the land registry copy; it defaults to SR.
        /// </summary>
        [Configuration("PotwierdzenieKsiegi", ConfigurationAttribute.ConfigurationType.Element,
                                              ConfigurationAttribute.ElementType.Character)]
        public string PotwierdzenieKsiegi
        {
            get { return potwierdzenieKsiegi; }
            set { potwierdzenieKsiegi = value; }
        }
        /// <summary>
        /// Label for the geodesy copy; it defaults to GEO.
        /// </summary>
        [Configuration("PotwierdzenieGeodezja", ConfigurationAttribute.ConfigurationType.Element,
                                                ConfigurationAttribute.ElementType.Character)]
        public string PotwierdzenieGeodezja
        {
            get { return potwierdzenieGeodezja; }
            set { potwierdzenieGeodezja = value; }
        }
        /// <summary>
        /// Label for the cooperative copy; it defaults to SM.
        /// </summary>
        [Configuration("PotwierdzenieSpoldzielnia", ConfigurationAttribute.ConfigurationType.Element,
                                                    ConfigurationAttribute.ElementType.Character)]
        public string PotwierdzenieSpoldzielnia
        {
            get { return potwierdzenieSpoldzielnia; }
            set { potwierdzenieSpoldzielnia = value; }
        }
        /// <summary>
        /// Label for the tax office copy; it defaults to US.
        /// </summary>
        [Configuration("PotwierdzenieSkarbowy", ConfigurationAttribute.ConfigurationType.Element,
                                                ConfigurationAttribute.ElementType.Character)]
        public string PotwierdzenieSkarbowy
        {
            get { return potwierdzenieSkarbowy; }
            set { potwierdzenieSkarbowy = value; }
        }
        /// <summary>
        /// Label for the municipal office copy; it defaults to UG.
        /// </summary>
        [Configuration("PotwierdzenieGmina", ConfigurationAttribute.ConfigurationType.Element,
                                             ConfigurationAttribute.ElementType.Character)]
        public string PotwierdzenieGmina
        {
            get { return potwierdzenieGmina; }
            set { potwierdzenieGmina = value; }
        }
        /// <summary>
        /// Label for the ministry copy; it defaults to MSWiA.
        /// </summary>
        [Configuration("PotwierdzenieMinisterstwo", ConfigurationAttribute.ConfigurationType.Element,
                                             ConfigurationAttribute.ElementType.Character)]
        public string PotwierdzenieMinisterstwo
        {
            get { return potwierdzenieMinisterstwo; }
            set { potwierdzenieMinisterstwo = value; }
        }
        /// <summary>
        /// Label for the agency copy; it defaults to ANR.
        /// </summary>
        [Configuration("PotwierdzenieAgencja", ConfigurationAttribute.ConfigurationType.Element,
                                     ConfigurationAttribute.ElementType.Character)]
        public string PotwierdzenieAgencja
        {
            get { return potwierdzenieAgencja; }
            set { potwierdzenieAgencja = value; }
        }
        /// <summary>
        /// Label for the KRUS copy; it defaults to KRUS.
        /// </summary>
        [Configuration("PotwierdzenieKRUS", ConfigurationAttribute.ConfigurationType.Element,
                                            ConfigurationAttribute.ElementType.Character)]
        public string PotwierdzenieKRUS
        {
            get { return potwierdzenieKRUS; }
            set { potwierdzenieKRUS = value; }
        }
        /// <summary>
        /// Label for other recipients; it defaults to INNE.
        /// </summary>
        [Configuration("PotwierdzenieINNE", ConfigurationAttribute.ConfigurationType.Element,
                                            ConfigurationAttribute.ElementType.Character)]
        public string PotwierdzenieINNE
        {
            get { return potwierdzenieINNE; }
            set { potwierdzenieINNE = value; }
        }

        #endregion

        #region Konstruktory klasy

        /// <summary>
        /// The defaults are a fee of 6.00, all four flags true, and the ten labels in parameter
        /// order.
        /// </summary>
        public Wypisy() : this(6.00, true, true, true, true, "STRON", "SR", "GEO", "SM", "US", "UG", "MSWiA", "ANR", "KRUS", "INNE") { }

        public Wypisy(double oplata, bool grupuj, bool oplataUS, bool strony, bool czytaj, string potwierdzenieKlient,
                      string potwierdzenieKsiegi, string potwierdzenieGeodezja, string potwierdzenieSpoldzielnia, string potwierdzenieSkarbowy,
                      string potwierdzenieGmina, string potwierdzenieMinisterstwo, string potwierdzenieAgencja, string potwierdzenieKRUS, string potwierdzenieINNE)
        {
            this.oplata = oplata;
            this.grupuj = grupuj;
            this.oplataUS = oplataUS;
            this.strony = strony;
            this.czytaj = czytaj;
            this.potwierdzenieKlient = potwierdzenieKlient;
            this.potwierdzenieKsiegi = potwierdzenieKsiegi;
            this.potwierdzenieGeodezja = potwierdzenieGeodezja;
            this.potwierdzenieSpoldzielnia = potwierdzenieSpoldzielnia;
            this.potwierdzenieSkarbowy = potwierdzenieSkarbowy;
            this.potwierdzenieGmina = potwierdzenieGmina;
            this.potwierdzenieMinisterstwo = potwierdzenieMinisterstwo;
            this.potwierdzenieAgencja = potwierdzenieAgencja;
            this.potwierdzenieKRUS = potwierdzenieKRUS;
            // This assigns through the property rather than the field, but the setter only stores
            // the value, so the result is the same.
            this.PotwierdzenieINNE = potwierdzenieINNE;
        }

        #endregion

        #region Implementacja operatora rzutowania zawartości klasy na typ string

        /// <summary>
        /// Oplata uses the F format, which gives two decimals with the current culture's separator,
        /// so 6 prints as 6.00 or 6,00. The flags print as True or False.
        /// </summary>
        public override string ToString()
        {
            return "Wypisy:\n\n" +
                   "Opłata za stronę wypisu: " + oplata.ToString("F") + "\n" +
                   "Grupowanie wypisów: " + grupuj.ToString() + "\n" +
                   "Pobieranie opłaty za wypis do Urzędu Skarbowego: " + oplataUS.ToString() + "\n" +
                   "Pokazuj liczbę stron wypisu: " + strony.ToString() + "\n" +
                   "Czytaj wypisy z aktu: " + czytaj.ToString() + "\n" +
                   "Potwierdzenie wypisów dla klienta: " + potwierdzenieKlient + "\n" +
                   "Potwierdzenie wypisów do ksiąg wieczystych: " + potwierdzenieKsiegi + "\n" +
                   "Potwierdzenie wypisów do geodezji: " + potwierdzenieGeodezja + "\n" +
                   "Potwierdzenie wypisów do spółdzielni: " + potwierdzenieSpoldzielnia + "\n" +
                   "Potwierdzenie wypisów do Urzędu Skarbowego: " + potwierdzenieSkarbowy + "\n" +
                   "Potwierdzenie wypisów do Urzędu Gminy: " + potwierdzenieGmina + "\n" +
                   "Potwierdzenie wypisów do ministerstwa: " + potwierdzenieMinisterstwo + "\n" +
                   "Potwierdzenie wypisów do agencji: " + potwierdzenieAgencja + "\n" +
                   "Potwierdzenie wypisów do KRUS: " + potwierdzenieKRUS + "\n" +
                   "Potwierdzenie wypisów do INNE: " + potwierdzenieINNE;
        }

        #endregion

        #region Metoda ConfigurationBase - do odczytywania konfiguracji

        /// <summary>
        /// Returns a new instance and leaves this one unchanged.
        /// </summary>
        public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
        {
            Wypisy conf = new Wypisy();

            // Every node read before the first end tag goes to SetParameter, whatever its node
            // type. The loop stops on that end tag and leaves the reader there, or it ends when
            // the reader has no more nodes.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement) break; 

                SetParameter(reader.Name, reader, conf);
            }

            return conf;
        }

        #endregion
    }
}
