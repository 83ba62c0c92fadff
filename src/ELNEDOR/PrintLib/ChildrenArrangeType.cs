/*
 * Axis along which a PrintSquare sizes and stacks its children.
 */
namespace ELNEDOR.PrintLib
{
    public enum ChildrenArrangeType
    {
        Verticall,
        Horizontall
    }
}
