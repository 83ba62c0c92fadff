/*
 * Paragraph node of the RTF DOM that carries its own DocumentFormatInfo.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace XDesigner.RTF
{
    [Serializable]
    public class RTFDomParagraph : RTFDomElement
    {
        /// <summary>
        /// Each paragraph gets its own new format object, not shared with others, until the Format
        /// setter replaces it.
        /// </summary>
        private DocumentFormatInfo myFormat = new DocumentFormatInfo();

        public RTFDomParagraph()
            : base()
        {
         
        }

        public DocumentFormatInfo Format
        {
            get { return myFormat; }
            set { myFormat = value; }
        }

        public override string InnerText
        {
            get
            {
                // Appends Environment.NewLine to the inherited text, so "abc" becomes "abc"
                // followed by a line break.
                return base.InnerText + System.Environment.NewLine;
            }
        }
        public override string ToString()
        {
            return "Paragraph";
        }

    }
}
