/*
 * A leaf header column that draws its text in a box and reports one content width.
 * HeaderColumnData holds screen, A3 and A4 sizes, each method picks one by paper kind, and ReScale
 * rewrites only the chosen width in place.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Pojedyncza kolumna nagłówka: prostokąt z tekstem, szerokość jednej kolumny treści.
    /// </summary>
    public sealed class SingleHeaderColumn : HeaderColumn
    {
        public SingleHeaderColumn(HeaderColumnData data)
        {
            this.data = data;
        }

        private Size GetSize(PaperKind kind)
        {
            switch (kind)
            {
                case PaperKind.A3:
                    return data.A3PrintSize;
                case PaperKind.A4:
                    return data.A4PrintSize;
                // Any kind other than A3 or A4 uses the screen size.
                default:
                    return data.ScreenSize;
            }
        }

        public override void GetContentsData(PaperKind kind, ref int index, ref ContentsData contents)
        {
            contents.Widths.Add(GetSize(kind).Width);
            // Advances the content column index by one, since a leaf covers one column.
            index++;
        }

        public override PrintData Print(Graphics g, int x, int y, bool odd, PaperKind kind)
        {
            Size size = GetSize(kind);
            Rectangle rect = new Rectangle(x, y, size.Width, size.Height);
            GraphicObjects.Initialize();
            g.DrawRectangle(GraphicObjects.Pen, rect);
            g.DrawString(data.Text, GraphicObjects.Font, GraphicObjects.Brush, rect, GraphicObjects.MiddleCenter);
            PrintData pd = new PrintData();
            pd.Width = size.Width;
            pd.Height = size.Height;
            return pd;
        }

        public override int ReScale(PaperKind kind, double coeff)
        {
            Size size = GetSize(kind);
            // Width is truncated and height is kept: 80 scaled by 1000/950 gives (int)84.2 = 84.
            // Because the result is stored back, each later call scales the already scaled width.
            size = new Size((int)(size.Width * coeff), size.Height);
            switch (kind)
            {
                case PaperKind.A3:
                    data.A3PrintSize = size;
                    break;
                case PaperKind.A4:
                    data.A4PrintSize = size;
                    break;
                default:
                    data.ScreenSize = size;
                    break;
            }
            return size.Width;
        }
    }
}
