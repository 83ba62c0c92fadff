using System;
using System.Xml;

namespace FENLETEC.Classes.Configuration.Repertorium
{
    /// <summary>
    /// Ustawienia kart transakcji (GIIF): próg wartości przedmiotu w euro, przeliczanie progu
    /// kursem, sprawdzanie brakujących kart i termin ich wystawienia w dniach.
    /// </summary>
    public sealed class UstawieniaKartyTransakcji : ConfigurationBase
    {
        #region Deklaracja zmiennych

        /// <summary>
        /// Defaults apply when the file has no such element: checking is on, 30 days back, 14 days
        /// to issue a card, a threshold of 15000, conversion off and a rate of 1.0.
        /// </summary>
        private bool sprawdz = true;
        private int sprawdzDni = 30;
        private int dni = 14;
        private double wartoscPrzedmiotu = 15000;
        private bool przeliczajWartoscPrzedmiotu = false;
        private double kurs = 1.0;

        #endregion

        #region Implementacja metod z ConfigurationBase

        /// <summary>
        /// Czy przy zamykaniu dnia i programu szukać czynności bez karty transakcji.
        /// </summary>
        [Configuration("Sprawdz", ConfigurationAttribute.ConfigurationType.Element,
                                  ConfigurationAttribute.ElementType.Boolean)]
        public bool Sprawdz
        {
            get { return sprawdz; }
            set { sprawdz = value; }
        }
        /// <summary>
        /// Z ilu ostatnich dni sprawdzać czynności przy zamykaniu programu.
        /// </summary>
        [Configuration("SprawdzDni", ConfigurationAttribute.ConfigurationType.Element,
                                     ConfigurationAttribute.ElementType.Integer)]
        public int SprawdzDni
        {
            get { return sprawdzDni; }
            set { sprawdzDni = value; }
        }
        /// <summary>
        /// Ile dni od czynności jest na wystawienie karty transakcji.
        /// </summary>
        [Configuration("Dni", ConfigurationAttribute.ConfigurationType.Element,
                              ConfigurationAttribute.ElementType.Integer)]
        public int Dni
        {
            get { return dni; }
            set { dni = value; }
        }
        /// <summary>
        /// Próg w euro (zapytania mnożą go przez kurs z kurs_euro), jak 15000 EU w KursEuro.
        /// </summary>
        [Configuration("WartoscPrzedmiotu", ConfigurationAttribute.ConfigurationType.Element,
                                            ConfigurationAttribute.ElementType.Currency)]
        public double WartoscPrzedmiotu
        {
            get { return wartoscPrzedmiotu; }
            set { wartoscPrzedmiotu = value; }
        }
        /// <summary>
        /// XmlConvert.ToBoolean turns "true" or "1" into true and "false" or "0" into false. Any
        /// other text, including an empty element, throws.
        /// </summary>
        [Configuration("PrzeliczajWartoscPrzedmiotu", ConfigurationAttribute.ConfigurationType.Element,
                                                      ConfigurationAttribute.ElementType.Boolean)]
        public bool PrzeliczajWartoscPrzedmiotu
        {
            get { return przeliczajWartoscPrzedmiotu; }
            set { przeliczajWartoscPrzedmiotu = value; }
        }
        /// <summary>
        /// Parsed as Currency, so "4.25" gives 4.25, while "4,25" throws a FormatException.
        /// </summary>
        [Configuration("Kurs", ConfigurationAttribute.ConfigurationType.Element,
                               ConfigurationAttribute.ElementType.Currency)]
        public double Kurs
        {
            get { return kurs; }
            set { kurs = value; }
        }

        #endregion

        #region Implementacja operatora rzutowania zawartości klasy na typ string

        /// <summary>
        /// "F" prints two decimals and "F4" prints four, using the current culture's separator. For
        /// example, 15000 becomes "15000.00" and 1.0 becomes "1.0000".
        /// </summary>
        public override string ToString()
        {
            return "Karta transakcji:\n\n" +
                   "Sprawdzanie kart transakcji: " + sprawdz.ToString() + "\n" +
                   "Sprawdzanie z ostatnich dni: " + sprawdzDni.ToString() + "\n" +
                   "Dni na wystawienie karty: " + dni.ToString() + "\n" +
                   "Wartość przedmiotu: " + wartoscPrzedmiotu.ToString("F") + "\n" +
                   "Przeliczanie wartości przedmiotu kursem: " + przeliczajWartoscPrzedmiotu.ToString() + "\n" +
                   "Kurs: " + kurs.ToString("F4");
        }

        #endregion

        #region Metoda ConfigurationBase - do odczytywania konfiguracji

        /// <summary>
        /// An empty &lt;KartaTransakcji/&gt; never reaches this method; SetParameter then keeps its
        /// default instance. Otherwise the loop reads the children and returns a new object,
        /// leaving the fields of the instance it was called on untouched.
        /// </summary>
        public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
        {
            UstawieniaKartyTransakcji conf = new UstawieniaKartyTransakcji();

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
