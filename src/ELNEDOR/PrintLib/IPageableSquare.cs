using System.Drawing;

namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Prostokąt, który oddaje dane stronami i zużywa to, co oddał.
    /// </summary>
    public interface IPageableSquare
    {
        PrintSquare GetPage(Graphics g);
        /// <summary>
        /// Strony A i B cięte razem, tak by ich wiersze szły równo.
        /// </summary>
        PrintSquare[] GetPages(PrintSquare printSquare, Graphics g);
    }
}
