/*
 * Checks two XDesigner.RTF DOM behaviours: cloning a table copies its elements without emptying
 * the source, and the InnerText of a paragraph holding two line elements.
 */
using System;
using NUnit.Framework;
using XDesigner.RTF;

namespace FENLETEC.Tests
{
    [TestFixture]
    public class RtfTests
    {
        [Test]
        public void TabelaKlonujeSieZWierszami()
        {
            RTFDomTable tabela = new RTFDomTable();
            tabela.Elements.Add(new RTFDomParagraph());
            tabela.Elements.Add(new RTFDomParagraph());

            RTFDomTable kopia = (RTFDomTable)tabela.Clone();

            Assert.AreEqual(2, kopia.Elements.Count);
            Assert.AreEqual(2, tabela.Elements.Count);
            // Elements are counted as rows; no columns were defined, so Columns is 0.
            Assert.AreEqual("Table(Rows:2 Columns:0)", kopia.ToString());
        }

        [Test]
        public void TekstAkapituZDwiemaLiniami()
        {
            RTFDomParagraph akapit = new RTFDomParagraph();
            akapit.Elements.Add(new RTFDomLine());
            akapit.Elements.Add(new RTFDomLine());

            // Two lines give three newlines, one more than the number of lines.
            Assert.AreEqual(Environment.NewLine + Environment.NewLine + Environment.NewLine, akapit.InnerText);
        }
    }
}
