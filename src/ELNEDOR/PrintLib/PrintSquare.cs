/*
 * Models a printout as a tree of rectangles, each holding text or child rectangles. ResetSizes
 * sets the children's sizes from the parent's inner area, ResetPositions stacks them using those
 * sizes, and Paint draws the frames, the text and then the children. So a root needs its size set
 * and both layout passes run, in that order, before painting. Lookups by Name or Text drive the
 * binding of variables, texts and table rows into the tree. Clone deep-copies the child list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Prostokąt wydruku: tekst albo dzieci ułożone pionowo lub poziomo. Rozmiar Absolute jest
    /// stały, AutoSize dzieli miejsce, które zostało w rodzicu po dzieciach Absolute.
    /// </summary>
    [Serializable]
    public class PrintSquare : ICloneable
    {
        /// <summary>
        /// One shared static Font; every new square refers to the same instance unless reassigned.
        /// </summary>
        public static Font DefaultFont = new Font("Arial", 8);

        private PrintSquareList childrens = new PrintSquareList();
        private SizeF size;

        public PrintSquare() : this("PrintSquare") { }
        public PrintSquare(string name)
        {
            Name = name;
            Text = "";
            SquareType = SquareType.Const;
            WidthSizeType = SizeType.AutoSize;
            HeightSizeType = SizeType.AutoSize;
            ChildrenArrange = ChildrenArrangeType.Verticall;
            FrameColor = Color.Black;
            FontKolor = Color.Black;
            Font = DefaultFont;
            TextFormat = new StringFormat();
        }

        #region Properties

        public string Name { get; set; }
        public string Text { get; set; }
        public SquareType SquareType { get; set; }
        public PrintSquareList Childrens
        {
            get { return childrens; }
            set { childrens = value; }
        }
        public PointF Poz { get; set; }
        public SizeF Size
        {
            get { return size; }
            // Goes through the virtual Width and Height, so overrides such as ABPagePS's
            // propagation also apply here.
            set { Width = value.Width; Height = value.Height; }
        }
        public virtual float Width
        {
            get { return size.Width; }
            set { size.Width = value; }
        }
        public virtual float Height
        {
            get { return size.Height; }
            set { size.Height = value; }
        }
        public SizeType WidthSizeType { get; set; }
        public SizeType HeightSizeType { get; set; }
        public PrintingPositionType PrintPosition { get; set; }
        public ChildrenArrangeType ChildrenArrange { get; set; }
        public Rant Frame { get; set; }
        public Color FrameColor { get; set; }
        public Color FontKolor { get; set; }
        public Font Font { get; set; }
        public StringFormat TextFormat { get; set; }

        #endregion

        /// <summary>
        /// Kopia z kopiami dzieci, tego samego typu co oryginał.
        /// </summary>
        public virtual object Clone()
        {
            // MemberwiseClone shares reference members such as Font and TextFormat; only the child
            // list is rebuilt, through each child's virtual Clone so subclasses keep their type.
            PrintSquare ret = (PrintSquare)MemberwiseClone();
            ret.childrens = new PrintSquareList();
            foreach (PrintSquare ps in childrens)
                ret.childrens.Add((PrintSquare)ps.Clone());
            return ret;
        }

        #region Układ

        /// <summary>
        /// Obszar wewnątrz ramki, w nim leżą tekst i dzieci.
        /// </summary>
        protected virtual RectangleF Wnetrze()
        {
            // Example: Poz (10,20), size 100x50 and a frame of 2 on every side give an inner area
            // of (12,22,96,46).
            return new RectangleF(Poz.X + Frame.Left, Poz.Y + Frame.Top,
                Width - Frame.Left - Frame.Right, Height - Frame.Top - Frame.Bottom);
        }

        /// <summary>
        /// Wylicza rozmiary dzieci (rekurencyjnie); własny rozmiar nadaje rodzic.
        /// </summary>
        public void ResetSizes()
        {
            RectangleF w = Wnetrze();
            bool pion = ChildrenArrange == ChildrenArrangeType.Verticall;
            // Length along the arrangement axis that is still free for auto-sized children.
            float wolne = pion ? w.Height : w.Width;
            int auto = 0;
            foreach (PrintSquare ps in childrens)
            {
                // Absolute children along the axis use up their own length; all others share what
                // is left equally.
                if ((pion ? ps.HeightSizeType : ps.WidthSizeType) == SizeType.Absolute)
                    wolne -= pion ? ps.Height : ps.Width;
                else
                    auto++;
            }
            foreach (PrintSquare ps in childrens)
            {
                // In vertical layout the auto children take the full inner width and an equal
                // share of height. For example, an inner height of 100, one Absolute child of 30
                // and two auto children gives each auto child 35. A division only happens for a
                // child counted in auto, so auto is at least 1 there.
                if (ps.WidthSizeType != SizeType.Absolute) ps.Width = pion ? w.Width : wolne / auto;
                if (ps.HeightSizeType != SizeType.Absolute) ps.Height = pion ? wolne / auto : w.Height;
                // A child's own size must be set before its children are sized from it.
                ps.ResetSizes();
            }
        }

        /// <summary>
        /// Układa dzieci jedno za drugim od lewego górnego rogu wnętrza.
        /// </summary>
        public void ResetPositions()
        {
            RectangleF w = Wnetrze();
            // Cursor starts at the inner top-left and moves with no gaps between children.
            float x = w.X, y = w.Y;
            foreach (PrintSquare ps in childrens)
            {
                ps.Poz = new PointF(x, y);
                if (ChildrenArrange == ChildrenArrangeType.Verticall) y += ps.Height;
                else x += ps.Width;
                // Recursion happens after the child's Poz is set, since its children are placed
                // relative to it.
                ps.ResetPositions();
            }
        }

        /// <summary>
        /// Wysokość, przy której cały tekst mieści się w szerokości prostokąta (co najmniej linia).
        /// </summary>
        public float getSquareHeightToFit(PrintSquare sq, Graphics g)
        {
            // Measures sq, not this; the width excludes the side frames and the height is
            // unbounded so all lines are counted.
            float szer = sq.Width - sq.Frame.Left - sq.Frame.Right;
            float wys = g.MeasureString(sq.Text, sq.Font, new SizeF(szer, float.MaxValue), sq.TextFormat).Height;
            // Empty text still gets at least one font line plus the top and bottom frame.
            return Math.Max(wys, sq.Font.GetHeight(g)) + sq.Frame.Top + sq.Frame.Bottom;
        }

        #endregion

        /// <summary>
        /// Rysuje ramkę, tekst (gdy nie ma dzieci) i dzieci.
        /// </summary>
        public virtual void Paint(Graphics g)
        {
            // Text is drawn only by leaves; a square with children shows only the children and
            // frame.
            if (childrens.Count == 0 && Text.Length > 0)
            {
                using (SolidBrush pedzel = new SolidBrush(FontKolor))
                    g.DrawString(Text, Font, pedzel, Wnetrze(), TextFormat);
            }
            // Each frame side is a filled strip of its thickness inside the bounds, drawn over the
            // text, with the strips overlapping at the corners.
            using (SolidBrush ramka = new SolidBrush(FrameColor))
            {
                if (Frame.Left > 0) g.FillRectangle(ramka, Poz.X, Poz.Y, Frame.Left, Height);
                if (Frame.Right > 0) g.FillRectangle(ramka, Poz.X + Width - Frame.Right, Poz.Y, Frame.Right, Height);
                if (Frame.Top > 0) g.FillRectangle(ramka, Poz.X, Poz.Y, Width, Frame.Top);
                if (Frame.Bottom > 0) g.FillRectangle(ramka, Poz.X, Poz.Y + Height - Frame.Bottom, Width, Frame.Bottom);
            }
            // Children are painted last, so they cover the parent's drawing.
            foreach (PrintSquare ps in childrens)
                ps.Paint(g);
        }

        #region Wyszukiwanie i dane

        /// <summary>
        /// Ten prostokąt i wszystkie w nim zawarte danego typu (żywe węzły, nie kopie).
        /// </summary>
        public List<PrintSquare> FindSquareOfType(SquareType t)
        {
            List<PrintSquare> ret = new List<PrintSquare>();
            Zbierz(ret, ps => ps.SquareType == t);
            return ret;
        }

        private void Zbierz(List<PrintSquare> lista, Predicate<PrintSquare> warunek)
        {
            // Pre-order walk that includes this node itself.
            if (warunek(this)) lista.Add(this);
            foreach (PrintSquare ps in childrens)
                ps.Zbierz(lista, warunek);
        }

        /// <summary>
        /// Prostokąty o nazwie (Name) albo podpisie (Text) name.
        /// </summary>
        private List<PrintSquare> Znajdz(string name)
        {
            List<PrintSquare> ret = new List<PrintSquare>();
            // Matching on Text as well as Name lets a visible label such as "Tutaj suma: " serve
            // as a lookup key; all matches are returned.
            Zbierz(ret, ps => ps.Name == name || ps.Text == name);
            return ret;
        }

        /// <summary>
        /// Wstawia tekst w miejsce zmiennej we wszystkich tekstach poddrzewa.
        /// </summary>
        public void BindVars(string text, string var)
        {
            // Replaces every occurrence, recursively through the subtree; an empty var makes
            // string.Replace throw ArgumentException.
            Text = Text.Replace(var, text);
            foreach (PrintSquare ps in childrens)
                ps.BindVars(text, var);
        }

        public void BindText(string text, string name)
        {
            // Every square whose Name or Text equals name gets the new text.
            foreach (PrintSquare ps in Znajdz(name))
                ps.Text = text;
        }

        public TableDataPS GetTab(string name)
        {
            // Returns the first TableDataPS in pre-order among the matches, or null when none
            // exists.
            foreach (PrintSquare ps in Znajdz(name))
                if (ps is TableDataPS) return (TableDataPS)ps;
            return null;
        }

        /// <summary>
        /// Wiersze tabeli robione z jej RowSzablon, komórka po komórce; wiersz [0] to nagłówki.
        /// </summary>
        public void BindTab(List<List<string>> table, string name)
        {
            // A TableDataPS matching name must exist; otherwise tab is null and the next line
            // throws NullReferenceException.
            TableDataPS tab = GetTab(name);
            // Existing rows are dropped, so binding again replaces the table rather than
            // appending.
            tab.Childrens.Clear();
            foreach (List<string> wiersz in table)
            {
                PrintSquare row = (PrintSquare)tab.RowSzablon.Clone();
                // The shorter of template cells and values wins; for example, 8 template cells
                // with 10 values leaves the last 2 values unused, and null values become "".
                for (int i = 0; i < row.Childrens.Count && i < wiersz.Count; i++)
                    row.Childrens[i].Text = wiersz[i] ?? "";
                tab.Childrens.Add(row);
            }
        }

        public void BindTab(DataTable dt, string name)
        {
            List<List<string>> table = new List<List<string>>();
            foreach (DataRow dr in dt.Rows)
                table.Add(new List<object>(dr.ItemArray).ConvertAll(o => Convert.ToString(o)));
            BindTab(table, name);
        }

        #endregion
    }
}
