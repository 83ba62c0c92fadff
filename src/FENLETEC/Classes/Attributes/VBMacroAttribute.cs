using System;

namespace FENLETEC.Classes.Attributes
{
    /// <summary>
    /// Atrybut cech klasy podatnej.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public sealed class VBMacroAttribute : System.Attribute
    {
        /// <summary>
        /// Makro włączone do wykonania
        /// </summary>
        public bool EnableMacro;

        /// <summary>
        /// Łatwa do zapamiętania przyjazna nazwa
        /// </summary>
        public string FriendlyName;

        /// <summary>
        /// Grupa, w której umieszczić makro
        /// </summary>
        public GrupaEn Grupa;

        /// <summary>
        /// Positional arguments let the attribute be written as [VBMacro(true, "name", group)] on a
        /// method.
        /// </summary>
        public VBMacroAttribute(bool enableMacro, string friendlyName, GrupaEn grupa)
        {
            this.EnableMacro = enableMacro;
            this.FriendlyName = friendlyName;
            this.Grupa = grupa;
        }
    }
}
