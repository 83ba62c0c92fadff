using System;

namespace FENLETEC.Classes.Configuration
{
    /// <summary>
    /// Wiąże właściwość ustawień z elementem XML o podanej nazwie i mówi, jak czytać jego wartość.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ConfigurationAttribute : Attribute
    {
        public enum ConfigurationType
        {
            Element
        }

        /// <summary>
        /// Currency to liczba z kropką (double), Character tekst, Integer liczba całkowita,
        /// Configuration sekcja, która czyta się sama (ConfigurationBase).
        /// </summary>
        public enum ElementType
        {
            Currency,
            Boolean,
            Character,
            Integer,
            Configuration
        }

        private string name;
        private ConfigurationType confType;
        private ElementType elemType;

        public ConfigurationAttribute(string name, ConfigurationType confType, ElementType elemType)
        {
            this.name = name;
            this.confType = confType;
            this.elemType = elemType;
        }

        public string Name
        {
            get { return name; }
        }
        public ConfigurationType ConfType
        {
            get { return confType; }
        }
        public ElementType ElemType
        {
            get { return elemType; }
        }
    }
}
