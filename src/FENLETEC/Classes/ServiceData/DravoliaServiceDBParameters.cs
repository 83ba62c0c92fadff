/*
 * Keeps the service database connection settings in static fields that the rest of the program
 * reads directly. The nested Ustawienia section exposes each field as a string property whose
 * getter and setter go straight to the static field, so every instance reads and changes the same
 * values. ReadConfiguration walks the section's XML nodes and hands each one to SetParameter.
 */
using System.Xml;

using FENLETEC.Classes.Configuration;
using FENLETEC.DB;

namespace FENLETEC.Classes.ServiceData
{
    /// <summary>
    /// Połączenie z bazą serwisową, w której jest tabela filmy_linki (linki do filmów pomocy).
    /// Czytane z sekcji BazaSerwisowa pliku ustawień; domyślnie baza fenletec_serwis na tym
    /// komputerze.
    /// </summary>
    public static class DravoliaServiceDBParameters
    {
        /// <summary>
        /// Defaults stay in effect until a BazaSerwisowa section assigns new values.
        /// </summary>
        public static DBType TypBazy = DBType.MySql;
        public static string Serwer = "127.0.0.1";
        public static string BazaDanych = "fenletec_serwis";
        public static string Uzytkownik = "fenletec";
        public static string Haslo = "fenletec";

        /// <summary>
        /// Sekcja BazaSerwisowa pliku ustawień; właściwości piszą wprost do pól statycznych.
        /// </summary>
        public sealed class Ustawienia : ConfigurationBase
        {
            [Configuration("TypBazy", ConfigurationAttribute.ConfigurationType.Element,
                                      ConfigurationAttribute.ElementType.Character)]
            public string TypBazy
            {
                get { return DravoliaServiceDBParameters.TypBazy.ToString(); }
                // The name is parsed ignoring case, so "mysql" gives DBType.MySql; an unknown name
                // makes Enum.Parse throw ArgumentException.
                set { DravoliaServiceDBParameters.TypBazy = Convertions.ToEnum<DBType>(value); }
            }
            [Configuration("Serwer", ConfigurationAttribute.ConfigurationType.Element,
                                     ConfigurationAttribute.ElementType.Character)]
            public string Serwer
            {
                get { return DravoliaServiceDBParameters.Serwer; }
                set { DravoliaServiceDBParameters.Serwer = value; }
            }
            [Configuration("BazaDanych", ConfigurationAttribute.ConfigurationType.Element,
                                         ConfigurationAttribute.ElementType.Character)]
            public string BazaDanych
            {
                get { return DravoliaServiceDBParameters.BazaDanych; }
                set { DravoliaServiceDBParameters.BazaDanych = value; }
            }
            [Configuration("Uzytkownik", ConfigurationAttribute.ConfigurationType.Element,
                                         ConfigurationAttribute.ElementType.Character)]
            public string Uzytkownik
            {
                get { return DravoliaServiceDBParameters.Uzytkownik; }
                set { DravoliaServiceDBParameters.Uzytkownik = value; }
            }
            [Configuration("Haslo", ConfigurationAttribute.ConfigurationType.Element,
                                    ConfigurationAttribute.ElementType.Character)]
            public string Haslo
            {
                get { return DravoliaServiceDBParameters.Haslo; }
                set { DravoliaServiceDBParameters.Haslo = value; }
            }

            /// <summary>
            /// Reading stops at the first end tag. The properties store nothing in the instance, so
            /// whatever SetParameter assigns through them lands in the static fields, and the
            /// returned object only reflects those.
            /// </summary>
            public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
            {
                Ustawienia conf = new Ustawienia();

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
