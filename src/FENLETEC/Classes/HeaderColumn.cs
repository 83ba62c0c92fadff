/*
 * Abstract base for a header column that holds a HeaderColumnData and leaves contents gathering,
 * printing and rescaling for each paper kind to subclasses.
 */
#region Using directives

using System.Drawing;
using System.Drawing.Printing;

#endregion

namespace FENLETEC.Classes
{
    public abstract class HeaderColumn
    {
        #region Variables Declaration

        protected HeaderColumnData data;

        #endregion

        #region Properties

        public HeaderColumnData Data
        {
            get { return data; }
            set { data = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Index and data are passed by ref, so an override can change the caller's values
        /// directly.
        /// </summary>
        public abstract void GetContentsData(PaperKind kind, ref int index, ref ContentsData data);

        public abstract PrintData Print(Graphics g, int x, int y, bool odd, PaperKind kind);

        public abstract int ReScale(PaperKind kind, double coeff);

        #endregion
    }
}
