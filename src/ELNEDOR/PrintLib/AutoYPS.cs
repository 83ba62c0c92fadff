/*
 * Cuts the data of a fixed-size area into pages. Each GetPage call sizes the children, then builds
 * a new absolute-size container with the same name, arrangement and size. It fills the container
 * with a page taken from each pageable child and a clone of every other child. Non-pageable
 * children therefore repeat on every page. Paging consumes the children's data; once no pageable
 * child has rows left, the area clears its own Childrens, and an empty list marks the end.
 * GetPages does the same for two areas at once so that A and B advance together.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Obszar o wysokości dopasowanej do danych: tabele (IPageableSquare) są cięte na strony, a
    /// pozostałe dzieci powtarzają się na każdej stronie. Gdy tabele są puste, obszar się opróżnia.
    /// </summary>
    public class AutoYPS : PrintSquare, IPageableSquare
    {
        public AutoYPS() : base("AutoYPS")
        {
            SquareType = SquareType.AutoSizeY;
        }

        private PrintSquare NowaStrona()
        {
            // Absolute size types keep a parent's ResetSizes from resizing the page container.
            PrintSquare ret = new PrintSquare(Name);
            ret.ChildrenArrange = ChildrenArrange;
            ret.WidthSizeType = SizeType.Absolute;
            ret.HeightSizeType = SizeType.Absolute;
            ret.Size = Size;
            return ret;
        }

        private void OproznijGdyKoniec()
        {
            // If there are no pageable children at all, this clears the area after the first page.
            if (!Childrens.Exists(ps => ps is IPageableSquare && ps.Childrens.Count > 0))
                Childrens.Clear();
        }

        public PrintSquare GetPage(Graphics g)
        {
            // Sizes must be computed before pageable children measure what fits.
            ResetSizes();
            PrintSquare ret = NowaStrona();
            foreach (PrintSquare ps in Childrens)
                ret.Childrens.Add(ps is IPageableSquare ? ((IPageableSquare)ps).GetPage(g) : (PrintSquare)ps.Clone());
            OproznijGdyKoniec();
            return ret;
        }

        /// <summary>
        /// Tnie razem ten obszar (A) i obszar B; tabele są parowane według kolejności dzieci.
        /// </summary>
        public PrintSquare[] GetPages(PrintSquare printSquare, Graphics g)
        {
            AutoYPS b = (AutoYPS)printSquare;
            ResetSizes();
            b.ResetSizes();
            PrintSquare[] ret = new PrintSquare[] { NowaStrona(), b.NowaStrona() };
            for (int i = 0; i < Childrens.Count; i++)
            {
                PrintSquare ps = Childrens[i];
                // Children are paired by index: child i of A with child i of B. A pageable child
                // with no B counterpart is cloned whole instead of paged.
                if (ps is IPageableSquare && i < b.Childrens.Count)
                {
                    PrintSquare[] strony = ((IPageableSquare)ps).GetPages(b.Childrens[i], g);
                    ret[0].Childrens.Add(strony[0]);
                    ret[1].Childrens.Add(strony[1]);
                }
                else
                    ret[0].Childrens.Add((PrintSquare)ps.Clone());
            }
            // Only B's non-pageable children are copied here. A pageable B child is included only
            // through the pairing above, so one at an index where A has a non-pageable child, or
            // beyond A's count, is left out.
            foreach (PrintSquare ps in b.Childrens)
                if (!(ps is IPageableSquare)) ret[1].Childrens.Add((PrintSquare)ps.Clone());
            OproznijGdyKoniec();
            // B ends exactly when A ends; B's own remaining rows do not keep paging going.
            if (Childrens.Count == 0) b.Childrens.Clear();
            return ret;
        }
    }
}
