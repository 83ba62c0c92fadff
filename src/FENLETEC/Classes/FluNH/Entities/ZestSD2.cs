/*
 * Carries one stored SD-2 report as an NHibernate entity: its date range, notes and settings, and
 * four files, each kept as a name, a size and the raw bytes.
 */
namespace FENLETEC.Classes.FluNH.Entities
{
    using System;

    /// <summary>
    /// Zapisane zestawienie SD-2 (tabela zestsd2): zakres dat oraz pliki PDF, XML i podpisane XML.
    /// </summary>
    public class ZestSD2
    {
        public virtual long IdZestSD2 { get; set; }
        public virtual long IdUslugodawcy { get; set; }
        public virtual string Uwagi { get; set; }
        public virtual string Tworca { get; set; }
        public virtual TypZakresuEnum TypZakresu { get; set; }
        public virtual DateTime DataOd { get; set; }
        public virtual DateTime DataDo { get; set; }
        public virtual string InneUstawieniaXML { get; set; }
        public virtual string NazwaPdf { get; set; }
        /// <summary>
        /// The size is a separate int property, not derived from PlikPdf, so whoever sets the bytes
        /// must set the matching size; the same holds for the three XML files.
        /// </summary>
        public virtual int RozmiarPdf { get; set; }
        public virtual byte[] PlikPdf { get; set; }
        public virtual string NazwaXml { get; set; }
        public virtual int RozmiarXml { get; set; }
        public virtual byte[] PlikXml { get; set; }
        public virtual string NazwaXmlSig { get; set; }
        public virtual int RozmiarXmlSig { get; set; }
        public virtual byte[] PlikXmlSig { get; set; }
        public virtual string NazwaXmlSigEnv { get; set; }
        public virtual int RozmiarXmlSigEnv { get; set; }
        public virtual byte[] PlikXmlSigEnv { get; set; }
    }
}
