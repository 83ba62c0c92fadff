/*
 * Holds the repertorium settings section and reads it from XML. ReadConfiguration starts from a
 * fresh instance with the field defaults and passes every node to SetParameter until the section's
 * closing tag. SetParameter matches each element name against the Configuration attributes and
 * sets the property. For Wypisy, KartaTransakcji and Zestawienia it creates the nested section and
 * lets that section read its own elements. Elements missing from the file keep their defaults, and
 * unknown elements are skipped with their content.
 */
using System;
using System.Xml;

namespace FENLETEC.Classes.Configuration.Repertorium
{
    /// <summary>
    /// Ustawienia repertorium: czyszczenie oczekujących czynności, stawka podatku od opłaty
    /// notarialnej i sekcje Wypisy, KartaTransakcji oraz Zestawienia.
    /// </summary>
    public sealed class Repertorium : ConfigurationBase
    {
        #region Deklaracja zmiennych

        /// <summary>
        /// These defaults stay whenever the file lacks the element. For example, without
        /// CzyscOczekujaceDni the threshold stays at 7 days.
        /// </summary>
        private bool czyscOczekujace = false;
        private int czyscOczekujaceDni = 7;
        private int idStawkiPodatkuOplatyNotarialnej = 6;
        /// <summary>
        /// Nested sections start as default objects, so ToString never meets null. A section
        /// present in the file replaces the whole object rather than updating it.
        /// </summary>
        private Wypisy wypisy = new Wypisy();
        private UstawieniaKartyTransakcji kartaTransakcji = new UstawieniaKartyTransakcji();
        private UstawieniaZestawien zestawienia = new UstawieniaZestawien();

        #endregion

        #region Implementacja metod z ConfigurationBase

        /// <summary>
        /// Czy usuwać czynności oczekujące starsze niż CzyscOczekujaceDni.
        /// </summary>
        [Configuration("CzyscOczekujace", ConfigurationAttribute.ConfigurationType.Element,
                                          ConfigurationAttribute.ElementType.Boolean)]
        public bool CzyscOczekujace
        {
            get { return czyscOczekujace; }
            set { czyscOczekujace = value; }
        }
        /// <summary>
        /// Read with XmlConvert.ToInt32, so an empty element gives "", which throws instead of
        /// keeping the default of 7.
        /// </summary>
        [Configuration("CzyscOczekujaceDni", ConfigurationAttribute.ConfigurationType.Element,
                                             ConfigurationAttribute.ElementType.Integer)]
        public int CzyscOczekujaceDni
        {
            get { return czyscOczekujaceDni; }
            set { czyscOczekujaceDni = value; }
        }
        /// <summary>
        /// Id stawki z tabeli podatek_stawki dla nieznanego kodu stawki przy imporcie ze starego
        /// edytora; domyślnie 6, jak w OldRepParser.
        /// </summary>
        [Configuration("IdStawkiPodatkuOplatyNotarialnej", ConfigurationAttribute.ConfigurationType.Element,
                                                           ConfigurationAttribute.ElementType.Integer)]
        public int IdStawkiPodatkuOplatyNotarialnej
        {
            get { return idStawkiPodatkuOplatyNotarialnej; }
            set { idStawkiPodatkuOplatyNotarialnej = value; }
        }
        [Configuration("Wypisy", ConfigurationAttribute.ConfigurationType.Element,
                                 ConfigurationAttribute.ElementType.Configuration)]
        public Wypisy Wypisy
        {
            get { return wypisy; }
            set { wypisy = value; }
        }
        [Configuration("KartaTransakcji", ConfigurationAttribute.ConfigurationType.Element,
                                          ConfigurationAttribute.ElementType.Configuration)]
        public UstawieniaKartyTransakcji KartaTransakcji
        {
            get { return kartaTransakcji; }
            set { kartaTransakcji = value; }
        }
        [Configuration("Zestawienia", ConfigurationAttribute.ConfigurationType.Element,
                                      ConfigurationAttribute.ElementType.Configuration)]
        public UstawieniaZestawien Zestawienia
        {
            get { return zestawienia; }
            set { zestawienia = value; }
        }

        #endregion

        #region Implementacja operatora rzutowania zawartości klasy na typ string

        /// <summary>
        /// Lists its own three values, then the text of each nested section, separated by blank
        /// lines.
        /// </summary>
        public override string ToString()
        {
            return "Repertorium:\n\n" +
                   "Czyszczenie czynności oczekujących: " + czyscOczekujace.ToString() + "\n" +
                   "Po ilu dniach: " + czyscOczekujaceDni.ToString() + "\n" +
                   "Id stawki podatku od opłaty notarialnej: " + idStawkiPodatkuOplatyNotarialnej.ToString() + "\n\n" +
                   wypisy.ToString() + "\n\n" +
                   kartaTransakcji.ToString() + "\n\n" +
                   zestawienia.ToString();
        }

        #endregion

        #region Metoda ConfigurationBase - do odczytywania konfiguracji

        /// <summary>
        /// Returns a new object; the instance it is called on acts only as the one SetParameter
        /// created through Activator.
        /// </summary>
        public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
        {
            Repertorium conf = new Repertorium();

            while (reader.Read())
            {
                // Each child element is consumed by SetParameter through its own end tag, so the
                // first EndElement seen here is this section's closing tag.
                if (reader.NodeType == XmlNodeType.EndElement) break;

                SetParameter(reader.Name, reader, conf);
            }

            return conf;
        }

        #endregion
    }
}
