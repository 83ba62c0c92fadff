using System.Collections.Generic;
using System.Drawing;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Drukowany komponent listy (wiersz, grupa wierszy). Szerokości kolumn leżą w widths, a stan
    /// wydruku kolumn w printed, więc komponent, który nie zmieścił się na stronie, drukuje resztę
    /// na następnej.
    /// </summary>
    public abstract class Content
    {
        public PrintedDataCollection printed;
        public List<int> widths;
        protected bool whole = true;
        protected bool drukuj = true;

        /// <summary>
        /// Czy ostatni wydruk zmieścił całą zawartość.
        /// </summary>
        public bool IsWhole
        {
            get { return whole; }
        }

        public abstract PrintData Print(Graphics g, int x, int y, int width, int height, bool draw, bool odd);

        public abstract SizeF GetPrintSize(Graphics g, int height);
    }
}
