/*
 * Holds a pair of pages, A and B. Setting Width or Height on the pair writes the same value into
 * the pair and into both pages. Clone gives the copy its own cloned pages.
 */
namespace ELNEDOR.PrintLib
{
    /// <summary>
    /// Para stron A i B drukowanych jedna po drugiej; rozmiar pary jest rozmiarem każdej z nich.
    /// </summary>
    public class ABPagePS : PrintSquare
    {
        public ABPagePS() : base("ABPagePS")
        {
            SquareType = SquareType.PagesAB;
            PageA = new OnePagePS();
            PageB = new OnePagePS();
        }

        public OnePagePS PageA { get; set; }
        public OnePagePS PageB { get; set; }

        public override float Width
        {
            get { return base.Width; }
            // The assignment chains right to left, so PageB, PageA and the base all receive value;
            // it needs PageA and PageB to be non-null.
            set { base.Width = PageA.Width = PageB.Width = value; }
        }
        public override float Height
        {
            get { return base.Height; }
            set { base.Height = PageA.Height = PageB.Height = value; }
        }

        public override object Clone()
        {
            ABPagePS ret = (ABPagePS)base.Clone();
            // base.Clone is a MemberwiseClone, so without these lines the copy would share the
            // same page objects.
            ret.PageA = (OnePagePS)PageA.Clone();
            ret.PageB = (OnePagePS)PageB.Clone();
            return ret;
        }
    }
}
