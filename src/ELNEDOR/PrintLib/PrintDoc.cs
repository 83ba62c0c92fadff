/*
 * Drives a System.Drawing.Printing job from a PrintSquare template, printing either single pages
 * or A/B pairs of facing pages. Szablon sets the template and points allDataPS at it, or at its
 * PageA with PageB in allDataBPS, and the Bind methods put data into those squares. On each
 * PrintPage callback the document runs Init when needed, may emit one leading blank or banner
 * sheet, then calls PaintNextPage, which asks GeneratePage for the next layout. GeneratePage
 * clones a cached, emptied copy of the template, moves one page's worth of children from each
 * AutoSizeY data square into it by list index, and sets hasMorePages while data remains.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ELNEDOR.PrintLib
{
    public class PrintDoc
    {
        /// <summary>
        /// The square that data is bound into: the template itself for one-page printing, or its
        /// PageA for pairs, not a copy. Its AutoSizeY squares go to GetPage on each page, and their
        /// remaining children decide whether more pages follow.
        /// </summary>
        private PrintSquare allDataPS;
        /// <summary>
        /// Template clone with its data squares emptied and margins adjusted for binding. It is
        /// built on the first GeneratePage after Init and then cloned again for every page; for
        /// pairs it holds page A.
        /// </summary>
        private PrintSquare everyPagePS;
        private PrintSquare szablonPs;

        /// <summary>
        /// These three lists are filled only by ustawSzablony: tablesOnPagePS points into
        /// everyPagePS, autoYOnPagePS holds detached copies, and autoYDOnPagePS points into
        /// allDataPS.
        /// </summary>
        private List<PrintSquare> tablesOnPagePS;
        private List<PrintSquare> autoYOnPagePS;
        private List<PrintSquare> autoYDOnPagePS;
		
		/// <summary>
		/// Page B counterparts: allDataBPS is the template's PageB and is set only by the Szablon
		/// setter, and everyPageBPS is its emptied clone.
		/// </summary>
		private PrintSquare allDataBPS;
        private PrintSquare everyPageBPS;
        private List<PrintSquare> tablesOnPageBPS;
        private List<PrintSquare> autoYOnPageBPS;
        private List<PrintSquare> autoYDOnPageBPS;

        /// <summary>
        /// B page of an A/B pair, held until the next PrintPage callback. lastBPage marks that this
        /// pair is the final one.
        /// </summary>
        private PrintSquare psBTemp = null;
        private bool lastBPage = false;
        private PrintDocument pDoc;
        /// <summary>
        /// Zero means no page has been generated yet, so GeneratePage starts from
        /// PrintSettings.FirstPageNumber. For A/B templates it counts pairs, not sheets.
        /// </summary>
        public int CurrPage = 0;
        public bool EmptyPagePrinted = false;
        public PrintSettings PrintSettings;
        /// <summary>
        /// Written by GeneratePage, forced on by PaintNextPage while a B page is pending, and
        /// copied into e.HasMorePages.
        /// </summary>
        private bool hasMorePages = false;
        /// <summary>
        /// False makes the next PrintPage callback run Init. It is cleared when the job ends, is
        /// cancelled, or runs out of pages.
        /// </summary>
        public bool Initialized = false;
        #region Properties

        /// <summary>
        /// PrintDocument
        /// </summary>
        public PrintDocument Document
        {
            get { return pDoc; }
            set { pDoc = value; }
        }
        /// <summary>
        /// Banner na wejściu
        /// </summary>
        private PrintSquare banner;
        public PrintSquare Banner
        {
            get { return banner; }
            set { banner = value; }
        }

        /// <summary>
        /// do przeciagniecia z toolboxa
        /// </summary>
        public PrintSquare Szablon
        {
            get { return szablonPs; }
            set
            {
                szablonPs = value;
                // Must be set before binding or printing. A PagesAB template is cast to ABPagePS
                // and split so that A and B keep separate data squares; any other type binds into
                // the template itself.
                if (szablonPs.SquareType == SquareType.PagesAB)
                {
                    allDataPS = (((ABPagePS)value).PageA);
                    allDataBPS = (((ABPagePS)value).PageB);
                }
                else
                    allDataPS = value;

            }
        }

        #endregion

        public PrintDoc()
        {
            pDoc = new PrintDocument();

            PrintSettings = new PrintSettings();
            // The handlers are attached once here, so a PrintDocument assigned later through
            // Document gets neither of them.
            pDoc.PrintPage += new PrintPageEventHandler(pDoc_PrintPage);
            pDoc.EndPrint += delegate { Initialized = false; };
        }

        /// <summary>
        /// Each callback prints exactly one physical sheet. EmptyPagePrinted is never reset here,
        /// so the leading blank or banner sheet appears once per PrintDoc unless the caller clears
        /// it; with no Banner set the sheet stays blank. Initialized is dropped when the job ends
        /// or is cancelled, so the next job rebuilds the cached layouts.
        /// </summary>
        private void pDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (!Initialized)
            {
                Init();
            }
            if (PrintSettings.FirstEmpty && !EmptyPagePrinted)
            {
                EmptyPagePrinted = true;
                if (PrintSettings.Banner && Banner != null)
                {
                    // The banner is laid out over the full page bounds rather than the margin
                    // bounds, and it must be a OnePagePS for the cast below.
                    Banner.Width = e.PageBounds.Width;
                    Banner.Height = e.PageBounds.Height;
                    Banner.ResetSizes();
                    Banner.ResetPositions();
                    ((OnePagePS)Banner).Paint(e.Graphics);
                }
                // Another sheet is always requested after the blank one, whether or not there is
                // data.
                e.HasMorePages = true;
            }
            else
            {
                // Only the size present when GeneratePage rebuilds its cached layout after Init
                // takes effect, because later pages clone that cache.
                szablonPs.Width = e.PageBounds.Width;
                szablonPs.Height = e.PageBounds.Height;
                PaintNextPage(e.Graphics);
                e.HasMorePages = hasMorePages;
            }
            if (!e.HasMorePages || e.Cancel) Initialized = false;
        }

        /// <summary>
        /// Builds everyPagePS from the template and collects its TableData and AutoSizeY squares.
        /// Table squares are emptied in place. Each AutoSizeY entry in the list is swapped for a
        /// full clone taken before its counterpart inside everyPagePS is emptied. Because it
        /// assigns everyPagePS, a following GeneratePage uses that layout as it stands until Init
        /// clears it.
        /// </summary>
        public void ustawSzablony(Graphics g)
        {
            everyPagePS = (PrintSquare)szablonPs.Clone();
            everyPagePS.ResetSizes();

            //Tabele Data na każdą stronę
            tablesOnPagePS = everyPagePS.FindSquareOfType(SquareType.TableData);
            foreach (PrintSquare itm in tablesOnPagePS)
            {
                itm.Childrens.Clear();
            }

            //AutoSizeY na każdą strone
            autoYOnPagePS = everyPagePS.FindSquareOfType(SquareType.AutoSizeY);
            for (int i = 0; i < autoYOnPagePS.Count; i++)
            {
                PrintSquare temp = (PrintSquare)autoYOnPagePS[i].Clone();
                autoYOnPagePS[i].Childrens.Clear();
                autoYOnPagePS[i] = temp;
            }
            if (allDataPS != null)
                autoYDOnPagePS = allDataPS.FindSquareOfType(SquareType.AutoSizeY);
        }
        /// <summary>
        /// Zwraca stronę
        /// </summary>
        /// <param name="g">Bufor Graficzny</param>
        /// <returns>PrintSquare consisting of TablePageData</returns>
        public PrintSquare GeneratePage(Graphics g)
        {
            // One-page path: the emptied template clone is cached once, then a fresh clone of it
            // is filled on each call.
            if (szablonPs.SquareType == SquareType.OnePage)
            {
                if (CurrPage == 0) CurrPage = PrintSettings.FirstPageNumber;
                if (everyPagePS == null)
                {
                    everyPagePS = (OnePagePS)szablonPs.Clone();

                    //ustawienia A
                    //autoy
                    List<PrintSquare> itms = everyPagePS.FindSquareOfType(SquareType.AutoSizeY);
                    foreach (PrintSquare ps in itms)
                    {
                        ps.Childrens.Clear();
                    }
                    //tabs
                    itms = everyPagePS.FindSquareOfType(SquareType.TableData);
                    foreach (PrintSquare ps in itms)
                    {
                        ps.Childrens.Clear();
                    }

                    //marginess     
                    if (PrintSettings.PageBind == BindType.Left)
                        ((OnePagePS)everyPagePS).PageMargins.Left += 30;
                    
                    everyPagePS.ResetSizes();
                }
                PrintSquare temp_ps = (PrintSquare)everyPagePS.Clone();

                //bindingi
                if (PrintSettings.PageBind == BindType.Left)
                {
					if (CurrPage == 0)          
						CurrPage=PrintSettings.FirstPageNumber; 
					else if (CurrPage != 1)     
					{ 
						// From page 2 on, the binding moves to the right on even pages. Example
						// with a template left margin of 50 plus 30 for binding, giving 80: even
						// pages get left 50 and right +30, odd pages keep 80 like page 1.
						if(CurrPage % 2 == 0)
						{ 
							//right   
							((OnePagePS)temp_ps).PageMargins.Right += 30;
							((OnePagePS)temp_ps).PageMargins.Left -= 30;
						}
						else if(CurrPage % 2 == 1)
						{
							//left: everyPagePS already has the binding on the left
						}
					}
                }


                // Reset on each call, so only data still left after this page turns it back on.
                hasMorePages = false;

                List<PrintSquare> temp_templatePS = temp_ps.FindSquareOfType(SquareType.AutoSizeY);
                List<PrintSquare> temp_dataPS = allDataPS.FindSquareOfType(SquareType.AutoSizeY);

                // Template and data AutoSizeY squares are paired by index, so both trees must
                // yield them in the same order and the data list must be at least as long. Each
                // data square takes its template square's size before GetPage cuts a page from it;
                // a null or empty page leaves the template square empty.
                for (int i = 0; i < temp_templatePS.Count; i++)
                {
                    temp_dataPS[i].Width = temp_templatePS[i].Width;
                    temp_dataPS[i].Height = temp_templatePS[i].Height;
                    PrintSquare temp_page = ((IPageableSquare)temp_dataPS[i]).GetPage(g);
                    if (temp_page != null && temp_page.Childrens.Count > 0)
                    {
                        temp_templatePS[i].Childrens = temp_page.Childrens;
                    }
                    if (temp_dataPS[i].Childrens.Count > 0)
                        hasMorePages = true;
                }

                temp_ps.ResetSizes();
                temp_ps.ResetPositions();
                // Placeholders get the number before CurrPage advances, so the first page shows
                // FirstPageNumber.
                temp_ps.BindVars(CurrPage.ToString(), "<VarPageNumber>");

                CurrPage++;

                return temp_ps;
            }
            else if (szablonPs.SquareType == SquareType.PagesAB)
            {
                // A/B path: each call yields one pair, and CurrPage counts pairs.
                if (CurrPage == 0) CurrPage = PrintSettings.FirstPageNumber;
                if (everyPagePS == null)
                {
                    everyPagePS = (PrintSquare)((ABPagePS)szablonPs).PageA.Clone();
                    everyPageBPS = (PrintSquare)((ABPagePS)szablonPs).PageB.Clone();

                    //ustawienia A
                    //autoy
                    List<PrintSquare> itmsA = everyPagePS.FindSquareOfType(SquareType.AutoSizeY);
                    List<PrintSquare> itmsB = everyPageBPS.FindSquareOfType(SquareType.AutoSizeY);
                    foreach (PrintSquare ps in itmsA)
                    {
                        ps.Childrens.Clear();
                    }
                    foreach (PrintSquare ps in itmsB)
                    {
                        ps.Childrens.Clear();
                    }

                    //marginess
                    if (PrintSettings.PageBind == BindType.Left)
                    {
                        ((OnePagePS)everyPagePS).PageMargins.Right = PrintSettings.Margins.Right;
                        ((OnePagePS)everyPagePS).PageMargins.Left = PrintSettings.Margins.Left - 20;

                        ((OnePagePS)everyPageBPS).PageMargins.Right = PrintSettings.Margins.Right - 20;
                        ((OnePagePS)everyPageBPS).PageMargins.Left = PrintSettings.Margins.Left;
                    }
                    // With left binding, the margins set above come from PrintSettings rather than
                    // the template: A gets 20 less on the left and B 20 less on the right. On this
                    // path only AutoSizeY squares are emptied.
                    everyPagePS.ResetSizes();
                    everyPageBPS.ResetSizes();

                }
                PrintSquare temp_psA = (PrintSquare)everyPagePS.Clone();
                PrintSquare temp_psB = (PrintSquare)everyPageBPS.Clone();


                hasMorePages = false;
                List<PrintSquare> temp_templatePS = temp_psA.FindSquareOfType(SquareType.AutoSizeY);
                List<PrintSquare> temp_dataPS = allDataPS.FindSquareOfType(SquareType.AutoSizeY);

                List<PrintSquare> temp_templatePSB = temp_psB.FindSquareOfType(SquareType.AutoSizeY);
                List<PrintSquare> temp_dataPSB = allDataBPS.FindSquareOfType(SquareType.AutoSizeY);

                // GetPages receives the matching B data square and returns two pages, [0] for A
                // and [1] for B. B's content is copied only when A's page has children, and more
                // pages follow only while A's data square still has children.
                for (int i = 0; i < temp_templatePS.Count; i++)
                {
                    temp_dataPS[i].Width = temp_templatePS[i].Width;
                    temp_dataPS[i].Height = temp_templatePS[i].Height;

                    temp_dataPSB[i].Width = temp_templatePSB[i].Width;
                    temp_dataPSB[i].Height = temp_templatePSB[i].Height;


                    PrintSquare[] temp_pages = ((IPageableSquare)temp_dataPS[i]).GetPages(temp_dataPSB[i], g);




                    if (temp_pages[0] != null && temp_pages[0].Childrens.Count > 0)
                    {
                        temp_templatePS[i].Childrens = temp_pages[0].Childrens;

                        temp_templatePSB[i].Childrens = temp_pages[1].Childrens;
                    }
                    if (temp_dataPS[i].Childrens.Count > 0)
                        hasMorePages = true;
                }

                temp_psA.ResetSizes();
                temp_psA.ResetPositions();
                temp_psB.ResetSizes();
                temp_psB.ResetPositions();

                temp_psA.BindVars(CurrPage.ToString() + "A", "<VarPageNumberA>");
                temp_psB.BindVars(CurrPage.ToString() + "B", "<VarPageNumberB>");


                // The shared number counts sheets. With FirstPageNumber 1 and CurrPage 3, A shows
                // 5 and B shows 6.
                temp_psA.BindVars(((CurrPage - PrintSettings.FirstPageNumber) * 2 + PrintSettings.FirstPageNumber).ToString(),
                    "<VarPageNumber>");
                temp_psB.BindVars(((CurrPage - PrintSettings.FirstPageNumber) * 2 + PrintSettings.FirstPageNumber + 1).ToString(),
                    "<VarPageNumber>");

                CurrPage++;

                // The pair is wrapped in a bare PrintSquare, which PaintNextPage tells apart from
                // a single page by its Name and its two children.
                var temp_pagesAB = new PrintSquare();
                temp_pagesAB.Childrens.AddRange(new[] { temp_psA, temp_psB });

                return temp_pagesAB;
            }
            // Any other template type yields null.
            return null;
        }

        public void Print()
        {
            pDoc.Print();
        }

        public void Preview()
        {
            PrintPreviewDialog pr = new PrintPreviewDialog();
            pr.Document = pDoc;
            // The window title shows the duplex mode, paper kind, orientation and landscape angle
            // of the default page settings.
            pr.Text = "Repertorium A (" + pDoc.DefaultPageSettings.PrinterSettings.Duplex.ToString() + " " + pDoc.DefaultPageSettings.PaperSize.Kind.ToString() + " " + (pDoc.DefaultPageSettings.Landscape ? "Poziomo" : "Pionowo") + " LandscapeAngle " + pDoc.DefaultPageSettings.PrinterSettings.LandscapeAngle.ToString() +")";
            pr.ShowDialog();
            pr.Dispose();
        }

        public void PrintToPdf()
        {
        }

        /// <summary>
        /// shows print dialog to set setup of printer!
        /// </summary>
        public void ShowPrintSettingsForm()
        {
            PrintSetupForm psf = new PrintSetupForm(PrintSettings);
            // Any effect comes through the PrintSettings instance given to the form; the dialog
            // result itself triggers nothing here.
            if (psf.ShowDialog() == DialogResult.OK)
            {

            }
            psf.Dispose();
        }
        #region Dane do Tabel i Tekstu

        /// <summary>
        /// Ustawia DataTable.Rows[0] jako nagłówki tabeli. Zawsze musi byc [0] wiersz
        /// </summary>
        /// <param name="dt">Dane jakie wchodzą do tabeli</param>
        /// <param name="name"></param>
        public void BindTable(DataTable dt, string name)
        {
            // All Bind methods and GetTable work on allDataPS, so Szablon must be set first, and
            // for A/B templates they reach page A only.
            allDataPS.BindTab(dt, name);
        }
        public void BindList(List<List<string>> table, string name)
        {
            allDataPS.BindTab(table, name);
        }
        public void BindText(string text, string name)
        {
            allDataPS.BindText(text, name);
        }
        public void BindVars(string text, string var)
        {
            allDataPS.BindVars(text, var);
        }

        public TableDataPS GetTable(string name)
        {
            return allDataPS.GetTab(name);
        }

        #endregion

        #region wewnetrzne
        /// <summary>
        /// CurrPage and EmptyPagePrinted are not reset here, so page numbers continue across jobs
        /// unless the caller resets them. A B page left pending by a cancelled job is dropped.
        /// </summary>
        public virtual void Init()
        {
            Initialized = true;
            lastBPage = false;
            psBTemp = null;
            // Clearing the cached layouts makes GeneratePage rebuild them from the current
            // template and settings.
            everyPagePS = null;
            everyPageBPS = null;
        }
        /// <summary>
        /// One call paints one physical page. For a pair, A is painted now and B on the next call.
        /// If A's page was the last, hasMorePages is forced on so B still gets its sheet, and
        /// lastBPage ends the job after it.
        /// </summary>
        internal bool PaintNextPage(Graphics g)
        {
            if (psBTemp!=null)
            {
                // The pending B page is painted as it stands, since it was laid out together with
                // its A page.
                psBTemp.Paint(g);
                psBTemp = null;
                if (lastBPage)
                {
                    hasMorePages = false;
                }
                return true;
            }
            else
            {
                PrintSquare page = GeneratePage(g);
                if (page.Name != "OnePagePS")
                {
                    // A pair is painted only when it has exactly two children; anything else
                    // returns false with nothing painted.
                    if (page.Childrens.Count == 2)
                    {
                        page.Childrens[0].Paint(g);
                        // B is held until the next callback, so each sheet carries a single page.
                        psBTemp = page.Childrens[1];

                        if (!hasMorePages)
                        {
                            lastBPage = true;
                            hasMorePages = true;
                        }
                        return true;
                    }
                }
                else
                {
                    page.Paint(g);
                    return true;
                }
                return false;
            }
        }
        #endregion
    }
}
