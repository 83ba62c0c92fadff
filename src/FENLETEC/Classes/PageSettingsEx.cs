using System;
using System.Drawing;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Strona wydruku
    /// </summary>
    public sealed class PageSettingsEx
    {
        int header;
        /// <summary>
        /// Wysokość nagłówka
        /// </summary>
        public int HeaderHeight
        {
            get { return header; }
            set { header = value; }
        }
        int headerSpacing;
        /// <summary>
        /// Wysokość odstępu nagłówka
        /// </summary>
        public int HeaderSpacing
        {
            get { return headerSpacing; }
            set { headerSpacing = value; }
        }
        int foot;
        /// <summary>
        /// Wysokość stopki
        /// </summary>
        public int FootHeight
        {
            get { return foot; }
            set { foot = value; }
        }
        int footSpacing;
        /// <summary>
        /// Wysokość odstępu stopki
        /// </summary>
        public int FootSpacing
        {
            get { return footSpacing; }
            set { footSpacing = value; }
        }
        string headerText;
        /// <summary>
        /// Zawratość nagłówka
        /// </summary>
        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value; }
        }
        string footText;
        /// <summary>
        /// Zawartość stopki
        /// </summary>
        public string FootText
        {
            get { return footText; }
            set { footText = value; }
        }

        /// <summary>
        /// Konstruktor ustawień strony
        /// </summary>
        public PageSettingsEx()
        {
            header = 0;
            headerSpacing = 0;
            foot = 0;
            footSpacing = 0;
            // Starting with empty texts keeps DrawHeader and DrawFoot working. The text
            // constructors and setters accept null, and a null text makes Replace throw when
            // drawing.
            headerText = "";
            footText = "";
        }

        /// <summary>
        /// Konstruktor ustawień strony
        /// </summary>
        /// <param name="header">Wysokość nagłówka</param>
        /// <param name="headerSpacing">Odstęp nagłówka</param>
        /// <param name="foot">Wysokość stopki</param>
        /// <param name="footSpacing">Odstęp stopki</param>
        public PageSettingsEx(int header, int headerSpacing, int foot, int footSpacing)
        {
            this.header = header;
            this.headerSpacing = headerSpacing;
            this.foot = foot;
            this.footSpacing = footSpacing;
            this.headerText = "";
            this.footText = "";
        }

        /// <summary>
        /// Konstruktor ustawień strony
        /// </summary>
        /// <param name="headerText">Zawartość nagłówka</param>
        /// <param name="footText">Zawartość stopki</param>
        public PageSettingsEx(string headerText, string footText)
        {
            header = 0;
            headerSpacing = 0;
            foot = 0;
            footSpacing = 0;
            this.headerText = headerText;
            this.footText = footText;
        }

        /// <summary>
        /// Konstruktor ustawień strony
        /// </summary>
        /// <param name="header">Wysokość nagłówka</param>
        /// <param name="headerSpacing">Odstęp nagłówka</param>
        /// <param name="foot">Wysokość stopki</param>
        /// <param name="footSpacing">Odstęp stopki</param>
        /// <param name="headerText">Zawartość nagłówka</param>
        /// <param name="footText">Zawartość stopki</param>
        public PageSettingsEx(int header, int headerSpacing, int foot, int footSpacing, string headerText, string footText)
        {
            this.header = header;
            this.headerSpacing = headerSpacing;
            this.foot = foot;
            this.footSpacing = footSpacing;
            this.headerText = headerText;
            this.footText = footText;
        }

        /// <summary>
        /// Metoda rysująca nagłówek
        /// </summary>
        /// <param name="g">Grafika</param>
        /// <param name="x">Początek siatki danych</param>
        /// <param name="y">Początek siatki danych</param>
        /// <param name="width">Szeroksć siatki danych</param>
        /// <param name="number">Indeks siatki z wydruku</param>
        /// <param name="TwoPage">Dwie sroney?</param>
        /// <param name="odd">Czy jest nieparzysta?</param>
        /// <returns>Klasa informująca o wysokości natpisu</returns>
        public PrintData DrawHeader(Graphics g, int x, int y, int width, int number, bool TwoPage, bool odd)
        {
            PrintData pd = new PrintData();
            // Every "#" in the text becomes the page number. In two-page mode odd sides get "A"
            // and even sides get "B", so "Page #" with number 3 gives "Page 3A" or "Page 3B".
            string text = headerText;
            if (TwoPage)
            {
                if (odd)
                    text = text.Replace("#", number.ToString() + "A");
                else
                    text = text.Replace("#", number.ToString() + "B");
            }
            else
                text = text.Replace("#", number.ToString());
            // The header box starts at y and is HeaderHeight tall. HeaderSpacing plays no part in
            // drawing the header.
            g.DrawString(text, GraphicObjects.Font, GraphicObjects.Brush, new Rectangle(x, y, width, header), GraphicObjects.MiddleCenter);
            // The reported height is always the fixed header height, not the height the text
            // actually needs.
            pd.Height = header;
            return pd;
        }

        /// <summary>
        /// Metoda rysująca stopkę
        /// </summary>
        /// <param name="g">Grafika</param>
        /// <param name="x">Początek siatki danych</param>
        /// <param name="y">Początek siatki danych</param>
        /// <param name="width">Szeroksć siatki danych</param>
        /// <param name="number">Indeks siatki z wydruku</param>
        /// <param name="TwoPage">Dwie sroney?</param>
        /// <param name="odd">Czy jest nieparzysta?</param>
        /// <returns>Klasa informująca o wysokości natpisu</returns>
        public PrintData DrawFoot(Graphics g, int x, int y, int width, int number, bool TwoPage, bool odd)
        {
            PrintData pd = new PrintData();
            // The "#" placeholder and the A/B suffixes follow the same rule as in the header.
            string text = footText;
            if (TwoPage)
            {
                if (odd)
                    text = text.Replace("#", number.ToString() + "A");
                else
                    text = text.Replace("#", number.ToString() + "B");
            }
            else
                text = text.Replace("#", number.ToString());
            // The foot box is moved up by FootSpacing and down by 15. With y = 1000 and
            // FootSpacing = 40 its top is at 975, and it extends FootHeight downward.
            g.DrawString(text, GraphicObjects.Font, GraphicObjects.Brush, new Rectangle(x, y - footSpacing + 15, width, foot), GraphicObjects.MiddleCenter);
            // As with the header, the fixed foot height is reported whatever size the text has.
            pd.Height = foot;
            return pd;
        }
    }
}
