/*
 * Holds the two Boolean report settings and reads them from their XML section. ReadConfiguration
 * starts from the defaults, with "jak wyżej" replacement off and the statistical number check on.
 * SetParameter then sets each matching element until the section's closing tag and skips unknown
 * ones.
 */
using System;
using System.Xml;

namespace FENLETEC.Classes.Configuration.Repertorium
{
    /// <summary>
    /// Ustawienia zestawień: zastępowanie "jak wyżej" w zestawieniu UG i sprawdzanie numerów
    /// statystycznych przy zamykaniu dnia.
    /// </summary>
    public sealed class UstawieniaZestawien : ConfigurationBase
    {
        #region Deklaracja zmiennych

        private bool wylaczJakWyzejWUG = false;
        private bool sprawdzNumeryStatystyczne = true;

        #endregion

        #region Implementacja metod z ConfigurationBase

        /// <summary>
        /// SetParameter compares element names with !=, so the XML element must match
        /// "WylaczJakWyzejWUG" exactly, including letter case.
        /// </summary>
        [Configuration("WylaczJakWyzejWUG", ConfigurationAttribute.ConfigurationType.Element,
                                            ConfigurationAttribute.ElementType.Boolean)]
        public bool WylaczJakWyzejWUG
        {
            get { return wylaczJakWyzejWUG; }
            set { wylaczJakWyzejWUG = value; }
        }
        [Configuration("SprawdzNumeryStatystyczne", ConfigurationAttribute.ConfigurationType.Element,
                                                    ConfigurationAttribute.ElementType.Boolean)]
        public bool SprawdzNumeryStatystyczne
        {
            get { return sprawdzNumeryStatystyczne; }
            set { sprawdzNumeryStatystyczne = value; }
        }

        #endregion

        #region Implementacja operatora rzutowania zawartości klasy na typ string

        /// <summary>
        /// This text becomes part of Repertorium.ToString and so ends up in the
        /// RepertoriumConfiguration.Opis output.
        /// </summary>
        public override string ToString()
        {
            return "Zestawienia:\n\n" +
                   "Wyłączenie \"jak wyżej\" w zestawieniu UG: " + wylaczJakWyzejWUG.ToString() + "\n" +
                   "Sprawdzanie numerów statystycznych: " + sprawdzNumeryStatystyczne.ToString();
        }

        #endregion

        #region Metoda ConfigurationBase - do odczytywania konfiguracji

        /// <summary>
        /// An empty &lt;Zestawienia/&gt; element skips this method, and the defaults stay. The loop
        /// ends at the first EndElement, which is the section's own closing tag.
        /// </summary>
        public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
        {
            UstawieniaZestawien conf = new UstawieniaZestawien();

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
