/*
 * Tests the ELNEDOR.PrintLib layout classes by drawing onto an in-memory bitmap instead of a
 * printer. A table taller than its page is cut up with GetPage. A balance template from
 * VisualDesignSquare.SzablonBilansTest is bound to generated rows and paged by PrintDoc, alone or
 * as an A/B pair. PrintDoc.Print is driven through a PrintController subclass that counts pages
 * and can cancel one. Helper methods collect constant texts and the first cells of data rows, so
 * page labels and row continuity can be compared across pages.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using NUnit.Framework;

using ELNEDOR.PrintLib;

namespace FENLETEC.Tests
{
    [TestFixture]
    public class PrintLibTests
    {
        private Bitmap bmp;
        private Graphics g;

        [SetUp]
        public void SetUp()
        {
            bmp = new Bitmap(827, 1169);
            g = Graphics.FromImage(bmp);
        }

        [TearDown]
        public void TearDown()
        {
            // The Graphics is disposed before the bitmap it draws on.
            g.Dispose();
            bmp.Dispose();
        }

        private static DataTable Tabela(int wierszy)
        {
            // Ten string columns: each row stores its index i as text in the first column, which
            // Numery reads back as the row number.
            DataTable dt = new DataTable();
            for (int k = 1; k <= 10; k++)
                dt.Columns.Add("k" + k);
            for (int i = 1; i <= wierszy; i++)
                dt.Rows.Add(i, i + "/2025", "Akt " + i, "0,00", "1,00", "2,00", "3,00", "4,00", "5,00", "6,00");
            return dt;
        }

        private OnePagePS Bilans()
        {
            VisualDesignSquare vds = new VisualDesignSquare();
            vds.SzablonBilansTest(g);
            // The template's page is expected as the first child of the root square; the cast
            // throws if it is another type.
            return (OnePagePS)vds.PrintSquare.Childrens[0];
        }

        private static List<string> Teksty(PrintSquare ps)
        {
            List<string> ret = new List<string>();
            // Gathers the text of every Const square, where the page label such as "Str. 1" is
            // expected.
            foreach (PrintSquare p in ps.FindSquareOfType(SquareType.Const))
                ret.Add(p.Text);
            return ret;
        }

        private static List<string> Numery(PrintSquare strona)
        {
            List<string> ret = new List<string>();
            // Takes the first child's text of every RowData square, that is, the row index from
            // the first column of Tabela.
            foreach (PrintSquare row in strona.FindSquareOfType(SquareType.RowData))
                ret.Add(row.Childrens[0].Text);
            return ret;
        }

        [Test]
        public void TabelaWyzszaNizStronaTnieSieNaStronyBezUtratyZnaku()
        {
            // A one-column horizontal row template holding 12 long texts, which, wrapped in a
            // 120-wide column, are far taller than the 100-high table.
            TableDataPS tab = new TableDataPS("Tab1");
            tab.RowSzablon.ChildrenArrange = ChildrenArrangeType.Horizontall;
            tab.RowSzablon.Childrens.Add(new PrintSquare());
            List<List<string>> dane = new List<List<string>>();
            string wszystko = "";
            for (int i = 0; i < 12; i++)
            {
                string tekst = "wiersz " + i + " ma tekst na kilka linii w wąskiej kolumnie tabeli, więc przy końcu strony dzieli się między dwie strony;";
                dane.Add(new List<string> { tekst });
                wszystko += tekst;
            }
            tab.BindTab(dane, "Tab1");
            tab.Width = 120;
            tab.Height = 100;

            string wydrukowane = "";
            int wierszy = 0, stron = 0;
            // Each GetPage is expected to remove what it used from tab.Childrens; the 100-page cap
            // ends the loop if that never happens.
            while (tab.Childrens.Count > 0 && stron < 100)
            {
                PrintSquare strona = tab.GetPage(g);
                Assert.LessOrEqual(strona.Height, tab.Height);
                foreach (PrintSquare row in strona.Childrens)
                {
                    // Joining the row texts in order must rebuild the input exactly, so a row cut
                    // at a page end may neither lose nor repeat a character.
                    wydrukowane += row.Childrens[0].Text;
                    wierszy++;
                }
                stron++;
            }

            Assert.Greater(stron, 2);
            // More printed pieces than input rows shows that at least one row was split over two
            // pages.
            Assert.Greater(wierszy, dane.Count, "żaden wiersz nie został podzielony");
            Assert.AreEqual(wszystko, wydrukowane);
        }

        [Test]
        public void BilansNumerujeStronyAWierszeIdaDalej()
        {
            PrintDoc doc = new PrintDoc();
            doc.Szablon = Bilans();
            doc.BindTable(Tabela(120), "Tab1");
            doc.Szablon.Width = bmp.Width;
            doc.Szablon.Height = bmp.Height;

            PrintSquare s1 = doc.GeneratePage(g);
            s1.Paint(g);
            PrintSquare s2 = doc.GeneratePage(g);

            CollectionAssert.Contains(Teksty(s1), "Str. 1");
            CollectionAssert.Contains(Teksty(s2), "Str. 2");
            List<string> n1 = Numery(s1), n2 = Numery(s2);
            Assert.Greater(n2.Count, 0);
            // The first row of page 2 must carry the number after the last row of page 1: if page
            // 1 ends with 37, page 2 starts with 38.
            Assert.AreEqual((int.Parse(n1[n1.Count - 1]) + 1).ToString(), n2[0]);
        }

        [Test]
        public void StronyABNumerujaSie1Ai1BZWierszamiRowno()
        {
            OnePagePS a = Bilans();
            ABPagePS ab = new ABPagePS();
            ab.PageA = a;
            // PageB is a clone of PageA; each is bound to its own page-number variable, and PageB
            // gets its own table of the same 120 rows.
            ab.PageB = (OnePagePS)a.Clone();
            ab.PageA.BindVars("<VarPageNumberA>", "<VarPageNumber>");
            ab.PageB.BindVars("<VarPageNumberB>", "<VarPageNumber>");
            ab.PageB.BindTab(Tabela(120), "Tab1");
            PrintDoc doc = new PrintDoc();
            doc.Szablon = ab;
            doc.BindTable(Tabela(120), "Tab1");
            ab.Width = bmp.Width;
            ab.Height = bmp.Height;

            PrintSquare para = doc.GeneratePage(g);

            // A single GeneratePage gives the pair: child 0 is the A side and child 1 the B side,
            // each painted on its own bitmap.
            Assert.AreEqual(2, para.Childrens.Count);
            using (Bitmap bmpB = new Bitmap(bmp.Width, bmp.Height))
            using (Graphics gB = Graphics.FromImage(bmpB))
            {
                para.Childrens[0].Paint(g);
                para.Childrens[1].Paint(gB);
            }
            CollectionAssert.Contains(Teksty(para.Childrens[0]), "Str. 1A");
            CollectionAssert.Contains(Teksty(para.Childrens[1]), "Str. 1B");
            Assert.Greater(Numery(para.Childrens[0]).Count, 0);
            // Both sides must list the same row numbers.
            CollectionAssert.AreEqual(Numery(para.Childrens[0]), Numery(para.Childrens[1]));
        }

        /// <summary>
        /// Draws every page onto one reused bitmap, counts started pages and cancels the page whose
        /// count equals PrzerwijNa; with 0 it never cancels, because Stron is at least 1 after the
        /// increment.
        /// </summary>
        private class KontrolerNaBitmapie : PrintController
        {
            public Bitmap Kartka = new Bitmap(827, 1169);
            public int Stron, PrzerwijNa;
            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                // Pre-increment: the first page makes Stron 1, so PrzerwijNa = 2 cancels the
                // second page.
                e.Cancel = ++Stron == PrzerwijNa;
                return Graphics.FromImage(Kartka);
            }
        }

        [Test]
        public void NoweZadanieABPoPrzerwanymZaczynaSieOdStronyA()
        {
            ABPagePS ab = new ABPagePS();
            ab.PageA = Bilans();
            ab.PageB = (OnePagePS)ab.PageA.Clone();
            ab.PageB.BindTab(Tabela(120), "Tab1");
            PrintDoc doc = new PrintDoc();
            doc.Szablon = ab;
            doc.BindTable(Tabela(120), "Tab1");
            KontrolerNaBitmapie k = new KontrolerNaBitmapie { PrzerwijNa = 2 };
            doc.Document.PrintController = k;
            doc.Print();

            // The count is reset and cancelling is turned off before the second job; CurrPage is
            // read between the two jobs.
            k.Stron = k.PrzerwijNa = 0;
            int para = doc.CurrPage;
            doc.Print();

            Assert.Greater(doc.CurrPage, para);
            // Every pair the second job moves forward prints two sheets, A and B, so the sheet
            // count must be twice the advance; an odd count would mean the job began with a B
            // page.
            Assert.AreEqual(2 * (doc.CurrPage - para), k.Stron);
        }

        [Test]
        public void KartkaBaneraBezBaneraJestPusta()
        {
            PrintDoc doc = new PrintDoc();
            doc.Szablon = Bilans();
            doc.BindTable(Tabela(10), "Tab1");
            // With both flags set, this 10-row table must start exactly 2 pages.
            doc.PrintSettings.FirstEmpty = doc.PrintSettings.Banner = true;
            KontrolerNaBitmapie k = new KontrolerNaBitmapie();
            doc.Document.PrintController = k;
            doc.Print();

            Assert.AreEqual(2, k.Stron);
        }

        [Test]
        public void GetUniqueNamePomijaZajeteNazwy()
        {
            VisualDesignSquare vds = new VisualDesignSquare();
            vds.PrintSquare.Childrens.Add(new PrintSquare("PrintSquare2"));
            vds.PrintSquare.Childrens.Add(new PrintSquare("PrintSquare3"));

            // With names 2 and 3 taken, the next free name must be PrintSquare4.
            Assert.AreEqual("PrintSquare4", vds.GetUniqueName());
        }
    }
}
