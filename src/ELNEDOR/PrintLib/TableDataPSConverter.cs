/*
 * Empty type converter named by TableDataPS's TypeConverter attribute.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ELNEDOR.PrintLib
{
    class TableDataPSConverter : TypeConverter
    {
    }
}
