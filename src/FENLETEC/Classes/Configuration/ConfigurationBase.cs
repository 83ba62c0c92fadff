using System;
using System.Reflection;
using System.Xml;

namespace FENLETEC.Classes.Configuration
{
    /// <summary>
    /// Podstawa klas ustawień. Każda właściwość z atrybutem Configuration odpowiada elementowi XML
    /// o nazwie z atrybutu; sekcja (ElementType.Configuration) czyta swoje elementy sama.
    /// </summary>
    public abstract class ConfigurationBase
    {
        /// <summary>
        /// Czyta elementy sekcji, na której początku stoi reader, do jej znacznika końcowego.
        /// </summary>
        public abstract ConfigurationBase ReadConfiguration(XmlTextReader reader);

        /// <summary>
        /// Wpisuje element, na którym stoi reader, do właściwości conf o atrybucie z nazwą name i
        /// zwraca przeczytany tekst (null, gdy to nie element). Element zostaje przeczytany do
        /// końca, także nieznany: reader stoi potem na jego znaczniku końcowym, więc następne
        /// Read() przechodzi do kolejnego ustawienia.
        /// </summary>
        protected string SetParameter(string name, XmlTextReader reader, ConfigurationBase conf)
        {
            if (reader.NodeType != XmlNodeType.Element)
                return null;

            foreach (PropertyInfo pi in conf.GetType().GetProperties())
            {
                ConfigurationAttribute atr = (ConfigurationAttribute)Attribute.GetCustomAttribute(pi, typeof(ConfigurationAttribute));
                if (atr == null || atr.Name != name)
                    continue;

                if (atr.ElemType == ConfigurationAttribute.ElementType.Configuration)
                {
                    ConfigurationBase sekcja = (ConfigurationBase)Activator.CreateInstance(pi.PropertyType);
                    if (!reader.IsEmptyElement)
                        sekcja = sekcja.ReadConfiguration(reader);
                    pi.SetValue(conf, sekcja, null);
                    return name;
                }

                string wartosc = reader.IsEmptyElement ? "" : reader.ReadString().Trim();
                switch (atr.ElemType)
                {
                    case ConfigurationAttribute.ElementType.Currency:
                        pi.SetValue(conf, XmlConvert.ToDouble(wartosc), null);
                        break;
                    case ConfigurationAttribute.ElementType.Boolean:
                        pi.SetValue(conf, XmlConvert.ToBoolean(wartosc), null);
                        break;
                    case ConfigurationAttribute.ElementType.Integer:
                        pi.SetValue(conf, XmlConvert.ToInt32(wartosc), null);
                        break;
                    default:
                        pi.SetValue(conf, wartosc, null);
                        break;
                }
                return wartosc;
            }

            // Nieznany element: pomijamy go razem z zawartością.
            int glebokosc = reader.Depth;
            if (!reader.IsEmptyElement)
                while (reader.Read() && !(reader.NodeType == XmlNodeType.EndElement && reader.Depth == glebokosc)) ;
            return null;
        }
    }
}
