/*
 * Holds program-wide settings in static fields and loads them from an XML file. Wczytaj moves the
 * reader to the root element and runs the private PlikUstawien reader over it. PlikUstawien's
 * properties have no fields of their own and write straight into these static fields, so the
 * object it returns is thrown away. Because fields are overwritten only for elements that are
 * present, a second Wczytaj call keeps the values from the first file wherever the second file
 * lacks them. Opis lists the resulting values.
 */
using System;
using System.IO;
using System.Xml;

using FENLETEC.Classes.ServiceData;

namespace FENLETEC.Classes.Configuration
{
    /// <summary>
    /// Ustawienia programu: serwer i baza danych, folder starego edytora i jego przełączniki
    /// (NoOldBDImport "0": czytaj bazę dokument.dbf; Paragrafy "1": numeruj paragrafy).
    /// </summary>
    public static partial class RepertoriumConfiguration
    {
        /// <summary>
        /// These defaults stay when the file is missing or lacks the element. The switch values are
        /// kept as text exactly as read, with only SetParameter's Trim applied.
        /// </summary>
        public static string IP = "127.0.0.1";
        public static string Baza = "fenletec";
        public static string OldEdytorPath = "";
        public static string NoOldBDImport = "0";
        public static string Paragrafy = "1";

        /// <summary>
        /// Czyta plik ustawień, jeśli istnieje; ustawienia, których w nim brak, zostają domyślne.
        /// </summary>
        public static void Wczytaj(string plik)
        {
            // A missing file is not an error: every setting keeps its current value and nothing is
            // thrown.
            if (!File.Exists(plik))
                return;
            using (XmlTextReader reader = new XmlTextReader(plik))
            {
                // MoveToContent skips the declaration, comments and whitespace to reach the root
                // element, which then serves as the section start tag. The root's name is not
                // checked.
                reader.MoveToContent();
                // Malformed XML or a bad value, such as "abc" for an Integer, throws out of
                // Wczytaj. Settings read before the error stay written in the static fields.
                new PlikUstawien().ReadConfiguration(reader);
            }
        }

        /// <summary>
        /// Przeczytane ustawienia jako tekst.
        /// </summary>
        public static string Opis()
        {
            return "Serwer bazy danych: " + IP + "\n" +
                   "Baza danych: " + Baza + "\n" +
                   "Folder starego edytora: " + OldEdytorPath + "\n" +
                   "Bez importu bazy starego edytora: " + NoOldBDImport + "\n" +
                   "Numerowanie paragrafów: " + Paragrafy + "\n" +
                   "Folder zapisu: " + SavePath + "\n" +
                   "Baza filmów pomocy: " + DravoliaServiceDBParameters.BazaDanych + " na serwerze " + DravoliaServiceDBParameters.Serwer + "\n\n" +
                   Repertorium.ToString();
        }

        /// <summary>
        /// Elementy głównego węzła pliku ustawień; właściwości piszą wprost do pól statycznych.
        /// </summary>
        private sealed class PlikUstawien : ConfigurationBase
        {
            /// <summary>
            /// Character elements are stored as trimmed text. An empty element sets "" rather than
            /// keeping the default, so &lt;IP/&gt; leaves IP empty.
            /// </summary>
            [Configuration("IP", ConfigurationAttribute.ConfigurationType.Element,
                                 ConfigurationAttribute.ElementType.Character)]
            public string IP
            {
                get { return RepertoriumConfiguration.IP; }
                set { RepertoriumConfiguration.IP = value; }
            }
            [Configuration("Baza", ConfigurationAttribute.ConfigurationType.Element,
                                   ConfigurationAttribute.ElementType.Character)]
            public string Baza
            {
                get { return RepertoriumConfiguration.Baza; }
                set { RepertoriumConfiguration.Baza = value; }
            }
            [Configuration("OldEdytorPath", ConfigurationAttribute.ConfigurationType.Element,
                                            ConfigurationAttribute.ElementType.Character)]
            public string OldEdytorPath
            {
                get { return RepertoriumConfiguration.OldEdytorPath; }
                set { RepertoriumConfiguration.OldEdytorPath = value; }
            }
            [Configuration("NoOldBDImport", ConfigurationAttribute.ConfigurationType.Element,
                                            ConfigurationAttribute.ElementType.Character)]
            public string NoOldBDImport
            {
                get { return RepertoriumConfiguration.NoOldBDImport; }
                set { RepertoriumConfiguration.NoOldBDImport = value; }
            }
            [Configuration("Paragrafy", ConfigurationAttribute.ConfigurationType.Element,
                                        ConfigurationAttribute.ElementType.Character)]
            public string Paragrafy
            {
                get { return RepertoriumConfiguration.Paragrafy; }
                set { RepertoriumConfiguration.Paragrafy = value; }
            }
            /// <summary>
            /// SetParameter assigns a newly read Repertorium here, so the static object is
            /// replaced. References taken before Wczytaj still see the old values.
            /// </summary>
            [Configuration("Repertorium", ConfigurationAttribute.ConfigurationType.Element,
                                          ConfigurationAttribute.ElementType.Configuration)]
            public Repertorium.Repertorium Repertorium
            {
                get { return RepertoriumConfiguration.Repertorium; }
                set { RepertoriumConfiguration.Repertorium = value; }
            }
            [Configuration("BazaSerwisowa", ConfigurationAttribute.ConfigurationType.Element,
                                            ConfigurationAttribute.ElementType.Configuration)]
            public DravoliaServiceDBParameters.Ustawienia BazaSerwisowa
            {
                // The getter returns a fresh object on every call. SetParameter never reads it,
                // since it creates the section from the property type, and the setter discards the
                // section object it receives.
                get { return new DravoliaServiceDBParameters.Ustawienia(); }
                // Sekcja wpisała już swoje wartości do DravoliaServiceDBParameters.
                set { }
            }

            /// <summary>
            /// Wczytaj ignores the returned object; all effects come from the static writes made
            /// through the setters.
            /// </summary>
            public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
            {
                PlikUstawien conf = new PlikUstawien();

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement) break;

                    SetParameter(reader.Name, reader, conf);
                }

                return conf;
            }
        }
    }
}
