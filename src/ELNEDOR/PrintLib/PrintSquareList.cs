using System.Collections.Generic;

namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Dzieci prostokąta wydruku, w kolejności układania.
    /// </summary>
    public class PrintSquareList : List<PrintSquare>
    {
    }
}
