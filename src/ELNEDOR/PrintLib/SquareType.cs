/*
 * Kind of a print square; the base sets Const and the shown subclasses set their own kind.
 */
namespace ELNEDOR.PrintLib
{
    public enum SquareType
    {
        Const,
        OnePage,
        PagesAB,
        TableData,
        AutoSizeY,
        RowData
    }
}
