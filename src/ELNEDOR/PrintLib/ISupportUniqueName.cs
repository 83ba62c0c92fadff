/*
 * Contract for objects that can report a unique name string.
 */
namespace ELNEDOR.PrintLib
{
    public interface ISupportUniqueName
    {
        string GetUniqueName();
    }
}
