/*
 * Prints the repertorium book as sheets of two pages. One call of PrintPage draws the left page
 * (columns 0-4) and the next call draws the right page (columns 5-17) of the same sheet, both
 * starting from the group at poczatek. Column widths are scaled to the printable width on the
 * first page of a run and handed to every group as 18 content widths. Groups keep their partial
 * progress in their printed fields between pages. OnBeginPrint clears that state and the page
 * counters, and the sheet number rises only after a right page.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Księga repertorium: grupy czynności (OperationGroupData) na stronach A (lewa, kolumny 0-4) i
    /// B (prawa, kolumny 5-17). Każda strona ma nagłówek i stopkę z PageSettingsEx i nagłówek
    /// tabeli z kolumn HeaderColumn; grupa, która się nie mieści, ciągnie się na następnym arkuszu.
    /// </summary>
    public sealed class RepertoriumPrintDocument : PrintDocument
    {
        private RepertoriumGroups groups;
        private PageSettingsEx strona;
        private List<HeaderColumn> kolumny = new List<HeaderColumn>();
        private List<int> szerokosci;
        /// <summary>
        /// Sheet number shown in the header and footer; both pages of a sheet share it.
        /// </summary>
        private int numer = 1;
        private bool lewa = true;
        /// <summary>
        /// Index of the first group of the current sheet; koniecLewej is where the left page
        /// stopped.
        /// </summary>
        private int poczatek;
        private int koniecLewej;

        public RepertoriumPrintDocument(RepertoriumGroups groups, string okres)
        {
            this.groups = groups;
            DocumentName = "Repertorium A " + okres;
            // Arkusz A4 poziomo jako rozmiar papieru: pod Mono Landscape obraca tylko marginesy, nie stronę.
            DefaultPageSettings.PaperSize = new PaperSize("A4 poziomo", 1169, 827);
            strona = new PageSettingsEx(30, 10, 20, 10, "Repertorium A   " + okres + "   strona #", "- # -");

            // Widths are base sizes that Skaluj rescales per side; true marks a left-page column.
            kolumny.Add(Kolumna("Numer repertorium", true, 80, 80));
            kolumny.Add(Kolumna("Data", true, 70, 80));
            kolumny.Add(Kolumna("Oznaczenie stron", true, 300, 80));
            kolumny.Add(Kolumna("Przedmiot czynności", true, 400, 80));
            kolumny.Add(Kolumna("Wartość przedmiotu", true, 100, 80));
            kolumny.Add(Grupa("Podatki", Kolumna("od spadków i darowizn", false, 70, 60), Kolumna("od czynności cywilno-prawnych", false, 70, 60)));
            kolumny.Add(Grupa("Opłaty", Kolumna("skarbowa", false, 60, 60), Kolumna("sądowa", false, 60, 60), Kolumna("za druk księgi wieczystej", false, 60, 60)));
            kolumny.Add(Grupa("Wynagrodzenie notariusza", Kolumna("netto", false, 70, 60), Kolumna("VAT", false, 60, 60), Kolumna("kwota", false, 70, 60)));
            kolumny.Add(Kolumna("Razem", false, 70, 80));
            kolumny.Add(Kolumna("Wpłaty na rachunki dysponentów", false, 70, 80));
            kolumny.Add(Kolumna("Potwierdzenie odbioru", false, 100, 80));
            kolumny.Add(Kolumna("Dane faktury", false, 100, 80));
            kolumny.Add(Kolumna("Uwagi", false, 100, 80));
        }

        private static HeaderColumn Kolumna(string tekst, bool odd, int szerokosc, int wysokosc)
        {
            Size size = new Size(szerokosc, wysokosc);
            return new SingleHeaderColumn(new HeaderColumnData(tekst, odd, size, size, size));
        }

        private static HeaderColumn Grupa(string tekst, params HeaderColumn[] podkolumny)
        {
            Size size = new Size(0, 20);
            MultiHeaderColumn grupa = new MultiHeaderColumn(new HeaderColumnData(tekst, false, size, size, size));
            for (int i = 0; i < podkolumny.Length; i++)
                grupa[i] = podkolumny[i];
            return grupa;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // Reset so each print run starts again at the first sheet and the left page; clearing
            // printed makes every group and activity print from its beginning.
            numer = 1;
            lewa = true;
            poczatek = 0;
            szerokosci = null;
            foreach (OperationGroupData grupa in groups)
            {
                grupa.printed = null;
                foreach (RepertoriumOperationData czynnosc in grupa)
                    czynnosc.printed = null;
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            // Any paper other than A3 uses the A4 sizes, including the landscape A4 set in the
            // constructor, whose Kind is Custom.
            e.HasMorePages = PrintPage(e.Graphics, e.MarginBounds, e.PageSettings.PaperSize.Kind == PaperKind.A3 ? PaperKind.A3 : PaperKind.A4);
        }

        /// <summary>
        /// Kolumny każdej strony księgi wypełniają szerokość obszaru; szerokości kolumn treści
        /// pochodzą z kolumn nagłówka.
        /// </summary>
        private void Skaluj(int szerokosc, PaperKind kind)
        {
            // Each side is scaled separately to the full width, left first; only top-level columns
            // of that side count in the sum.
            foreach (bool odd in new bool[] { true, false })
            {
                int suma = 0;
                foreach (HeaderColumn k in kolumny)
                    if (k.Data.Odd == odd)
                        suma += kind == PaperKind.A3 ? k.Data.A3PrintSize.Width : k.Data.A4PrintSize.Width;
                foreach (HeaderColumn k in kolumny)
                    if (k.Data.Odd == odd)
                        k.ReScale(kind, (double)szerokosc / suma);
            }
            // Leaf columns of both sides are then read in declaration order, giving the widths of
            // content columns 0-17 in the order RepertoriumOperationData expects.
            ContentsData contents = new ContentsData();
            int index = 0;
            foreach (HeaderColumn k in kolumny)
                k.GetContentsData(kind, ref index, ref contents);
            szerokosci = contents.Widths;
        }

        /// <summary>
        /// Rysuje następną stronę księgi w obszarze; zwraca, czy są dalsze strony.
        /// </summary>
        public bool PrintPage(Graphics g, Rectangle obszar, PaperKind kind)
        {
            // Scaling happens once per run, since OnBeginPrint sets szerokosci to null.
            if (szerokosci == null)
                Skaluj(obszar.Width, kind);
            int y = obszar.Top + strona.DrawHeader(g, obszar.Left, obszar.Top, obszar.Width, numer, true, lewa).Height + strona.HeaderSpacing;
            int x = obszar.Left;
            int naglowek = 0;
            foreach (HeaderColumn k in kolumny)
            {
                if (k.Data.Odd != lewa)
                    continue;
                // Only columns of the current side are drawn, left to right, and the table starts
                // below the tallest of them.
                PrintData pd = k.Print(g, x, y, lewa, kind);
                x += pd.Width;
                naglowek = System.Math.Max(naglowek, pd.Height);
            }
            y += naglowek;

            int dol = obszar.Bottom - strona.FootHeight - strona.FootSpacing;
            int nastepna = poczatek;
            // Groups are printed while at least one line of the shared font fits above the footer.
            while (nastepna < groups.Count && dol - y >= GraphicObjects.Font.GetHeight(g))
            {
                OperationGroupData grupa = groups[nastepna];
                grupa.widths = szerokosci;
                // The group gets the height that is left. If it does not fit whole, it keeps its
                // progress and the loop stops without advancing, so the same group continues on
                // the next sheet.
                PrintData pd = grupa.Print(g, obszar.Left, y, obszar.Width, dol - y, true, lewa);
                y += pd.PrintedSize.ToSize().Height;
                if (!pd.IsWhole)
                    break;
                nastepna++;
            }
            strona.DrawFoot(g, obszar.Left, obszar.Bottom - strona.FootHeight, obszar.Width, numer, true, lewa);

            // Obie strony arkusza zaczynają od tej samej grupy; następny arkusz zaczyna od
            // pierwszej grupy, której któraś strona nie skończyła.
            if (lewa)
            {
                koniecLewej = nastepna;
                lewa = false;
                return true;
            }
            // For example, if the left page stopped at group 3 and the right page at group 5, the
            // next sheet starts at group 3.
            poczatek = System.Math.Min(koniecLewej, nastepna);
            lewa = true;
            numer++;
            // Printing ends only after a right page, once both sides have passed the last group.
            return poczatek < groups.Count;
        }
    }
}
