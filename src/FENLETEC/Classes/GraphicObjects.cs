/*
 * Keeps one shared set of print drawing objects: a black pen of width 1, an 8-point sans-serif
 * font, a black brush and three text alignments. The static constructor fills them on first use of
 * the class, and Initialize can rebuild them later.
 */
using System.Drawing;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Wspólne pióro, czcionka, pędzel i formaty tekstu wydruków.
    /// </summary>
    public static class GraphicObjects
    {
        public static Pen Pen;
        public static Font Font;
        public static Brush Brush;
        public static StringFormat TopCenter;
        public static StringFormat TopRight;
        public static StringFormat MiddleCenter;

        static GraphicObjects()
        {
            Initialize();
        }

        /// <summary>
        /// Tworzy obiekty, jeśli jeszcze ich nie ma.
        /// </summary>
        public static void Initialize()
        {
            // Font is the only marker checked for all six objects: while it is set nothing is
            // rebuilt, so a caller who disposes the objects must also set Font to null first.
            if (Font != null)
                return;
            Pen = new Pen(Color.Black, 1);
            Font = new Font(FontFamily.GenericSansSerif, 8);
            Brush = new SolidBrush(Color.Black);
            TopCenter = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Near };
            TopRight = new StringFormat() { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Near };
            MiddleCenter = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
        }
    }
}
