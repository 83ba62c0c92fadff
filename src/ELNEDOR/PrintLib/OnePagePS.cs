/*
 * A page whose inner area is shrunk by its margins, so children sized and placed through Wnetrze
 * stay inside them. Clone gives the copy its own Margins.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Strona: jej dzieci leżą wewnątrz marginesów.
    /// </summary>
    public class OnePagePS : PrintSquare
    {
        /// <summary>
        /// All margins start at zero; there is no setter, so changes are made on the returned
        /// object.
        /// </summary>
        private Margins pageMargins = new Margins(0, 0, 0, 0);

        public OnePagePS() : base("OnePagePS")
        {
            SquareType = SquareType.OnePage;
        }

        public Margins PageMargins
        {
            get { return pageMargins; }
        }

        protected override RectangleF Wnetrze()
        {
            RectangleF w = base.Wnetrze();
            // Example: inner width 800 with Left 50 and Right 30 gives a width of 720 starting 50
            // further right.
            return new RectangleF(w.X + pageMargins.Left, w.Y + pageMargins.Top,
                w.Width - pageMargins.Left - pageMargins.Right, w.Height - pageMargins.Top - pageMargins.Bottom);
        }

        public override object Clone()
        {
            OnePagePS ret = (OnePagePS)base.Clone();
            // Margins is a reference type; without this the clone and the original would share it.
            ret.pageMargins = (Margins)pageMargins.Clone();
            return ret;
        }
    }
}
