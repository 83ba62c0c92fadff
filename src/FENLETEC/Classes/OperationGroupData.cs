using System;
using System.Collections;
using System.Drawing;
using FENLETEC.DataBase;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Klasa reprezentująca grupę czynności.
    /// </summary>
    public sealed class OperationGroupData : Content, IEnumerable
    {
        /// <summary>
        /// Groups one or more deeds that share a fee family, so a register entry can span several
        /// operations and still print single amount and total cells.
        /// </summary>
        private RepertoriumOperations operations;
        private double kwota;
        private double razem;
        private long rodzina;

        /// <summary>
        /// Indeksator czynności.
        /// </summary>
        public RepertoriumOperationData this[int index]
        {
            get
            {
                return this.operations[index];
            }

            set
            {
                this.operations[index] = value;
            }
        }

        /// <summary>
        /// Czynności wchodzące w skład grupy.
        /// </summary>
        public RepertoriumOperations Operations
        {
            get
            {
                return this.operations;
            }
        }

        /// <summary>
        /// Numer rodziny opłat aktualnej grupy.
        /// </summary>
        public long RodzinaOplat
        {
            get
            {
                return this.rodzina;
            }

            set
            {
                this.rodzina = value;
            }
        }

        /// <summary>
        /// Liczba czynności w grupie.
        /// </summary>
        public int Count
        {
            get
            {
                return this.operations.Count;
            }
        }

        /// <summary>
        /// Konstruktor domyślny.
        /// </summary>
        public OperationGroupData()
        {
            this.rodzina = 0;

            this.kwota = 0;
            this.razem = 0;

            this.operations = new RepertoriumOperations();
        }

        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        /// <param name="rodzina">Numer rodziny opłat</param>
        public OperationGroupData(long rodzina)
        {
            this.rodzina = rodzina;

            this.kwota = 0;
            this.razem = 0;

            this.operations = new RepertoriumOperations();
        }

        /// <summary>
        /// Dodaje czynność do grupy.
        /// </summary>
        /// <param name="operation">czynność</param>
        public void Add(RepertoriumOperationData operation)
        {
            this.operations.Add(operation);
        }

        /// <summary>
        /// Metoda tworząca obiekt typu enumeratora.
        /// </summary>
        /// <returns>Obiekt typu System.Collections.IEnumerator.</returns>
        public IEnumerator GetEnumerator()
        {
            return this.operations.GetEnumerator();
        }

        /// <summary>
        /// Metoda zwraca tekstową reprezentację obiektu.
        /// </summary>
        /// <returns>obiekt typu string</returns>
        public override string ToString()
        {
            string s = "Grupa czynności:\n\n";

            foreach (RepertoriumOperationData o in this.operations)
            {
                s += (o.ToString() + "\n");
            }

            return s;
        }

        /// <summary>
        /// Metoda generuje tablicę zapytań insert zapisujących obiekt w bazie danych.
        /// </summary>
        /// <returns>tablica zapytań typu string</returns>
        public ArrayList Save()
        {
            // Each operation builds its own insert queries; the true flag chooses insert, while
            // Update passes false for the same call.
            ArrayList qry = new ArrayList();

            foreach (RepertoriumOperationData o in this.operations)
            {
                qry.AddRange(o.Save(true));
            }

            return qry;
        }

        /// <summary>
        /// Metoda generująca tablicę zapytań aktualizacji. Powoduje zmianę danych reperuarium w bazie.
        /// </summary>
        /// <returns>tablica zapytań typu string</returns>
        public ArrayList Update()
        {
            ArrayList qry = new ArrayList();

            foreach (RepertoriumOperationData o in this.operations)
            {
                qry.AddRange(o.Save(false));
            }

            return qry;
        }

        /// <summary>
        /// Metoda generuje tablicę zapytań usuwających obiekt z bazy danych.
        /// </summary>
        /// <returns>tablica zapytań</returns>
        public Queries Delete()
        {
            Queries qry = new Queries();

            foreach (RepertoriumOperationData o in this.operations)
            {
                qry.AddRange(o.Delete());
            }

            return qry;
        }

        //-- Functions connected directly with printing -----------------------------

        /// <summary>
        /// Metoda inicjalizuje kwote i razem czynności.
        /// </summary>
        private void InitializeKwotaAndRazem()
        {
            // Both sums are rebuilt from the current prices on every call, so stale values never
            // survive an edit to the operations or their prices.
            this.kwota = 0;
            this.razem = 0;

            foreach (RepertoriumOperationData o in this.operations)
            {
                foreach (PriceData p in o.Prices)
                {
                    // The amount column is the gross fee: notary fee plus VAT. For a fee of 100.00
                    // with VAT 23.00 it shows 123.00.
                    this.kwota += p.WynagrodzenieNotariusza + p.PodatekVat;   // Obliczanie brutto
                    // The total column adds every tax and charge to the gross fee. With
                    // inheritance tax 50, civil-law tax 20, stamp duty 17, court fee 200, land
                    // register print 0, fee 100 and VAT 23, it gives 410.00.
                    this.razem += (p.PodatekOdSpadkowIDarowizn + p.PodatekOdCzynnosciCywilnoPrawnych + p.OplataSkarbowa + p.OplataSadowa + p.OplataZaDrukKsiegiWieczystej + p.WynagrodzenieNotariusza + p.PodatekVat);   // Obliczanie razem
                }
            }
        }

        /// <summary>
        /// Metoda zwraca pole kwota przekonwertowane na string.
        /// </summary>
        /// <returns>obiekt typu string</returns>
        public string GetKwota()
        {
            InitializeKwotaAndRazem();
            // A zero sum prints as an empty cell rather than 0.00, so a group without fees leaves
            // the column blank.
            if (!(this.kwota == 0))
                return this.kwota.ToString("F");
            else
                return "";
        }

        /// <summary>
        /// Metoda zwraca pole razem przekonwertowane na string.
        /// </summary>
        /// <returns>obiekt typu string</returns>
        public string GetRazem()
        {
            InitializeKwotaAndRazem();
            if (!(this.razem == 0))
                return this.razem.ToString("F");
            else
                return "";
        }

        /// <summary>
        /// Metoda drukuje grupę czynności w repertorium.
        /// Uwaga funkcja rysuje tylko lewa czesc grupy czynności. Prawa zostaje narysowana w wywołaniu.
        /// </summary>
        /// <param name="g">obiekt grafiki</param>
        /// <param name="x">współrzędna x punktu, od którego ma rozpocząć się wydruk</param>
        /// <param name="y">współrzędna y punktu, od którego ma rozpocząć się wydruk</param>
        /// <param name="width">szerokosc obszaru w którym mozna drukowac</param>
        /// <param name="height">wysokosc obszaru w którym mozna drukowac</param>
        /// <param name="draw">flaga stwierdzajaca czy rysowac w ogole</param>
        /// <param name="odd">flaga określająca czy drukowana jest strona lewa</param>
        /// <returns>informacje o drukowaniu komponentu</returns>
        public override PrintData Print(Graphics g, int x, int y, int width, int height, bool draw, bool odd)
        {
            PrintData pd = new PrintData();

            // Tracks the top edge of the next operation while y stays fixed as the group's top,
            // which the amount and total frames use.
            int seeky = y;

            //-- Inicjalizacja obiektu PrintedPart

            if (this.printed == null)
            {
                this.printed = new PrintedDataCollection();
                this.printed[0] = new PrintedData();
                this.printed[1] = new PrintedData();
            }

            //-- Zmienne pomocnicze

            int workx;
            bool fixheight = false;

            //-- Pętla drukowania

            int i = 0;
            while (i < this.operations.Count)
            {
                // Assumes the operation's columns for this side were already printed in full; the
                // loops below clear the flag if any column still has content to print.
                fixheight = true;

                RepertoriumOperationData current = this.operations[i];

                if (current.printed != null)
                {
                    if (odd)
                    {
                        // The odd (left) page holds columns 0 to 4 and the other page holds
                        // columns 5 to 17. The same ranges are used below for the frames.
                        for (int j = 0; j < 5; j++)
                        {
                            if (!current.printed[j].IsWhole)
                            {
                                fixheight = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (int j = 5; j < 18; j++)
                        {
                            if (!current.printed[j].IsWhole)
                            {
                                fixheight = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    fixheight = false;
                }

                current.Type = RepertoriumOperationData.PrintType.Repertorium;
                current.Widths = this.widths;

                PrintData pdcurrent = current.Print(g, x, seeky, width, height - (seeky - y), draw, odd);

                // An operation already printed in full on this side takes no height on a continued
                // page, unless it is the group's only operation.
                if (fixheight && this.operations.Count > 1)
                {
                    pdcurrent.PrintedSize = new System.Drawing.SizeF(pdcurrent.PrintedSize.Width, 0);
                }

                // Zakres kolumn drukowanej strony
                int first, last;
                if (odd)
                {
                    first = 0;
                    last = 5;
                }
                else
                {
                    first = 5;
                    last = 18;
                }

                workx = x;

                // Rysowanie ramek

                pd.PrintedSize = new SizeF(pd.PrintedSize.Width, pd.PrintedSize.Height + pdcurrent.PrintedSize.Height);

                // The height comes from the truncated integer heights of each row. On the last row
                // it is corrected so the frame height matches the distance actually moved down,
                // which keeps the amount and total frames aligned with the row frames.
                if (this.operations.Count > 1 && i == this.operations.Count - 1 && seeky + pdcurrent.PrintedSize.ToSize().Height - y != pd.PrintedSize.Height)
                    pd.PrintedSize = new SizeF(pd.PrintedSize.Width, pd.PrintedSize.Height + (seeky + pdcurrent.PrintedSize.ToSize().Height - y - pd.PrintedSize.Height));

                for (int j = first; j < last; j++)
                {
                    // Columns 12 and 13 are the amount and total. They span the whole group, so
                    // they get no frame per operation and are framed once after the loop.
                    if (j != 12 && j != 13)
                    {
                        if (draw)
                        {
                            g.DrawRectangle(GraphicObjects.Pen, workx, seeky, this.widths[j], pdcurrent.PrintedSize.ToSize().Height);
                        }
                    }

                    workx += this.widths[j];
                }

                seeky += pdcurrent.PrintedSize.ToSize().Height;

                // Stops the group when an operation is not finished or the page height is used up,
                // and reports that printing continues on a new page.
                if (!pdcurrent.IsWhole || !current.IsWhole || seeky >= y + height)
                {
                    pd.NewPage = true;
                    pd.IsWhole = false;

                    break;
                }

                i++;
            }

            /**** Kwota i razem ****/
            if (!odd && height > 0)
            {
                workx = x;

                // Moves past columns 5 to 11 to reach the amount column.
                for (int j = 5; j < 12; j++)
                    workx += this.widths[j];

                // Drukowanie kwoty
                if (!this.printed[0].IsWhole)
                {
                    if (draw)
                        g.DrawString(this.GetKwota(), GraphicObjects.Font, GraphicObjects.Brush, new RectangleF(workx, y, this.widths[12], pd.PrintedSize.ToSize().Height), GraphicObjects.TopRight);

                    this.printed[0].IsWhole = true;
                }

                if (draw)
                    g.DrawRectangle(GraphicObjects.Pen, workx, y, this.widths[12], seeky - y);

                workx += this.widths[12];

                // Drukowanie razem
                if (!this.printed[1].IsWhole)
                {
                    if (draw)
                        g.DrawString(this.GetRazem(), GraphicObjects.Font, GraphicObjects.Brush, new RectangleF(workx, y, this.widths[13], pd.PrintedSize.ToSize().Height), GraphicObjects.TopRight);

                    this.printed[1].IsWhole = true;
                }

                if (draw)
                    g.DrawRectangle(GraphicObjects.Pen, workx, y, this.widths[13], seeky - y);
            }

            return pd;
        }

        /// <summary>
        /// Metoda zwraca nieinteligentny rozmiar wynikowy rozmiar drukowanego komponentu. Używana jest to okreslenia ramek podczas podglądu.
        /// </summary>
        /// <param name="g">obiekt określający bieżący kontekst</param>
        /// <param name="height">bieżąca pozostała wysokość obszaru w którym można drukować</param>
        /// <returns>rozmiar obszaru wynikowego</returns>
        public override SizeF GetPrintSize(Graphics g, int height)
        {
            // Always returns an empty size, so preview frames get no height from this group.
            return new SizeF();
        }
    }
}
