using System.Windows.Forms.Design;

namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Projektant kontrolki VisualDesignSquare w oknie projektowania.
    /// </summary>
    public class PrintSquareControlDesigner : ControlDesigner
    {
    }
}
