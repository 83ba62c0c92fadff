using System.Collections.Generic;
using System.Drawing;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Kolumna nagłówka: tekst, strona (Odd: lewa) i rozmiary dla papieru A3, A4 i ekranu.
    /// </summary>
    public sealed class HeaderColumnData
    {
        public string Text { get; set; } = "";
        public bool Odd { get; set; }
        public Size A3PrintSize { get; set; }
        public Size A4PrintSize { get; set; }
        public Size ScreenSize { get; set; }

        public HeaderColumnData()
        {
        }

        public HeaderColumnData(string text, bool odd, Size a3, Size a4, Size screen)
        {
            Text = text;
            Odd = odd;
            A3PrintSize = a3;
            A4PrintSize = a4;
            ScreenSize = screen;
        }
    }

    /// <summary>
    /// Szerokości kolumn treści, zebrane z kolumn nagłówka w ich kolejności.
    /// </summary>
    public sealed class ContentsData
    {
        public List<int> Widths = new List<int>();
    }
}
