/*
 * Flag values for print positioning that can be combined bitwise.
 */
using System;

namespace ELNEDOR.PrintLib
{
    [Flags]
    public enum PrintingPositionType
    {
        ConstPozition = 1,
        ConstSize = 2,
        Begining = 4
    }
}
