using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Table body whose children are rows and each row's children are cells; GetPage cuts it into
    /// page-sized pieces, consuming the rows it hands out.
    /// </summary>
    [TypeConverter(typeof(TableDataPSConverter))]
    public class TableDataPS : PrintSquare, IPageableSquare
    {
        private PrintSquare rowSchema;

        public TableDataPS() : this("TableDataPS") { }
        public TableDataPS(string name)
            : base(name)
        {
            SquareType = SquareType.TableData;
            Childrens.Capacity = 1;
            rowSchema = new PrintSquare("SchemaPS");
        }
        public TableDataPS(string name, PrintSquare[] ps) : this(name) {
            Childrens.AddRange(ps);
        }

        [Category("Properties")]
        public PrintSquare RowSzablon
        {
            get { return rowSchema; }
            set { rowSchema = value; }           
        }

        public override object Clone()
        {
            TableDataPS ret = (TableDataPS)base.Clone();
            if (ret.RowSzablon != null) ret.RowSzablon = (PrintSquare)this.RowSzablon.Clone();
            return ret;
        }

        /*** IPageableSquare ***************************************/
        public PrintSquare GetPage(Graphics g)
        {

            PrintSquare retVal = null ;
            int i = 0;
            // Height available on this page; accumulated row heights are compared against it to
            // decide where the page ends.
            float restHeight = Height; //wysokosc lub wysokosc strony na ktorash niemieszcze sie wszystkie wiersze
            float rowsHeight = 0; //wysokosc wierszy
            float heightSum = 0; //akumulacja wysokosci wierszy

            retVal = new PrintSquare();
            retVal.ChildrenArrange = this.ChildrenArrange;
            retVal.Childrens.Clear();
            retVal.Font = this.Font;
            retVal.FontKolor = this.FontKolor;
            retVal.Frame = this.Frame;
            retVal.FrameColor = this.FrameColor;
            retVal.HeightSizeType = SizeType.Absolute;
            retVal.Name = this.Name;
            retVal.PrintPosition = PrintingPositionType.ConstSize; //w funkcji ResetSizes zostaną zresetowane wstawki liniowo zależne
            retVal.SquareType = SquareType.Const;
            retVal.Text = this.Text;
            retVal.TextFormat = this.TextFormat;
            retVal.WidthSizeType = SizeType.Absolute;
            retVal.Size = Size;


            // Done before measuring so only the rows' own sizes, not inherited proportional ones,
            // feed the height sum.
            ResetSizes();

            PrintSquareList printArray = Childrens;

            // The loop only advances by one row per pass; after the split below it moves i past
            // the first half so that half lands on this page.
            for (i = 0; i < printArray.Count; i++)
            {
                rowsHeight = 0;
                PrintSquare row = printArray[i];    //wiersz
                row.WidthSizeType = SizeType.Absolute;  /////USTAWIENIE SIĘ ABSOLUTNE DLA WIERSZA
                row.HeightSizeType = SizeType.Absolute;

                for (int j = 0; j < row.Childrens.Count; j++)  //kolumny
                {
                    PrintSquare column = row.Childrens[j]; //PRINTSQUARE Z POOD KAZDEGO WIERSZA POD KZDEJ KOLUMNY
                    column.WidthSizeType = SizeType.Absolute;
                    column.HeightSizeType = SizeType.Absolute;

                    // Each cell is sized to its own text first; the row then takes the tallest
                    // cell so all cells share one height.
                    column.Height = getSquareHeightToFit(column, g);

                    if (column.Height > rowsHeight)
                    {
                        rowsHeight = column.Height;
                    }
                }

                row.Height = rowsHeight;

                for (int j = 0; j < row.Childrens.Count; j++) row.Childrens[j].Height = rowsHeight;

                // This accumulates row heights, i.e. the height used so far on the page.
                heightSum += rowsHeight;

                if (heightSum > restHeight)
                {
                    // Space left on the page before this row, e.g. page 100, rows so far 80, this
                    // row 30: 100 - (110 - 30) = 20.
                    float remainingHeight = restHeight - (heightSum - rowsHeight); //wolna powierzchnia w formatce do rozlewania
                    // Rounded down to whole text lines, e.g. 20 of free space with a 6-unit font
                    // gives 3 lines = 18.
                    float insertableText = ((int)(remainingHeight / row.Font.Height)) * row.Font.Height;

                    // Not even one line fits: the row is left whole for the next page and i stays
                    // on it.
                    if (insertableText == 0f)
                    {
                        break;
                    }

                    if ((PrintPosition & PrintingPositionType.Begining) == 0)
                    {
                        heightSum = heightSum - rowsHeight + insertableText;
                    }

                    /* Funkcja zwraca juz rozbity wydruk wiec wszystko w ifie wykonywane pelni do. */
                    SizeF textSize = new SizeF(row.Width, insertableText);


                    int charactersLeft = 0;
                    int linesLeft = 0;

                    // The clone becomes the continuation row on the next page; the original keeps
                    // only what fits here.
                    printArray.Insert(i + 1, (PrintSquare)row.Clone());
                    row.Height = insertableText;

                    for (int c = 0; c < row.Childrens.Count; c++)
                    {
                        row.Childrens[c].Height = insertableText;

                        // Text is cut to 32766 characters before measuring, so longer cell text is
                        // measured only on that prefix.
                        g.MeasureString(row.Childrens[c].Text.Length < 32766 ? row.Childrens[c].Text : row.Childrens[c].Text.Substring(0, 32766), row.Childrens[c].Font, new SizeF(row.Childrens[c].Width, insertableText), row.Childrens[c].TextFormat, out charactersLeft, out linesLeft);

                        if (charactersLeft < row.Childrens[c].Text.Length)
                        {
                            // Keeps the characters that fit; with zero fitting characters the
                            // cell becomes empty.
                            row.Childrens[c].Text = row.Childrens[c].Text.Remove(charactersLeft);
                        }

                        // The continuation cell drops exactly the characters counted as fitting,
                        // so the two halves meet at that count.
                        printArray[i + 1].Childrens[c].Text = printArray[i + 1].Childrens[c].Text.Remove(0, charactersLeft);
                        }
                    // Everything fitted after all: no empty continuation row on the next page.
                    if (printArray[i + 1].Childrens.TrueForAll(c => c.Text.Length == 0)) printArray.RemoveAt(i + 1);

                    i++;
                    break;
                }
            }
            // Page shrinks to the rows and split lines on it; it keeps this table's full height
            // when the next row has no line here or a split has the Begining flag.
            if (heightSum < retVal.Height)
            {
                retVal.Height = heightSum;
            }

            // The first i rows, including the split upper half, go to the page and are removed
            // from the source so the next call continues from there.
            retVal.Childrens.AddRange(printArray.GetRange(0, i));
            printArray.RemoveRange(0, i);

            return retVal;

        }

        /// <summary>
        /// Wiersz i tabeli B dokleja się do wiersza i tej tabeli (A), GetPage tnie je razem, a
        /// strona rozdziela się z powrotem na A i B; reszta wierszy zostaje sklejona w A.
        /// </summary>
        public PrintSquare[] GetPages(PrintSquare printSquare, Graphics g)
        {
            TableDataPS b = (TableDataPS)printSquare;
            int cellsA = RowSzablon.Childrens.Count;
            if (b.Childrens.Count > 0)
            {
                ResetSizes();
                b.ResetSizes();
                for (int i = 0; i < Childrens.Count && i < b.Childrens.Count; i++)
                {
                    foreach (PrintSquare cell in Childrens[i].Childrens) cell.WidthSizeType = SizeType.Absolute;
                    foreach (PrintSquare cell in b.Childrens[i].Childrens) cell.WidthSizeType = SizeType.Absolute;
                    Childrens[i].Childrens.AddRange(b.Childrens[i].Childrens);
                }
                b.Childrens.Clear();
            }
            PrintSquare pageA = GetPage(g);
            PrintSquare pageB = (PrintSquare)pageA.Clone();
            pageB.Name = b.Name;
            for (int i = 0; i < pageA.Childrens.Count; i++)
            {
                PrintSquare row = pageA.Childrens[i];
                pageB.Childrens[i].Childrens.RemoveRange(0, System.Math.Min(cellsA, row.Childrens.Count));
                if (row.Childrens.Count > cellsA) row.Childrens.RemoveRange(cellsA, row.Childrens.Count - cellsA);
            }
            return new PrintSquare[] { pageA, pageB };
        }
    }
}
