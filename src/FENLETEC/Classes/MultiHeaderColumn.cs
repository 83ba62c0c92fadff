using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

namespace FENLETEC.Classes
{
	public sealed class MultiHeaderColumn : HeaderColumn
	{
		/// <summary>
		/// Sub-columns in left-to-right print order, stored untyped and cast back to HeaderColumn
		/// on read.
		/// </summary>
		private ArrayList columns;
		public HeaderColumn this[int index] 
		{
			get
			{
				// Reads are bounds-checked here; writes go straight to ArrayList.Insert, which
				// also accepts index equal to Count to append.
				if(index<0 || index>=columns.Count)
					throw new Exception("Brak elementu o indeksie "+index);
				return (HeaderColumn)columns[index];
			}
			set
			{
				// Assignment inserts at the index instead of replacing, so later sub-columns shift
				// one place right; the totals are then recomputed from all children.
				columns.Insert(index,value);
				ReSize();
			}
		}

		public MultiHeaderColumn()
		{
			columns = new ArrayList();
			data = new HeaderColumnData();
		}
		public MultiHeaderColumn(HeaderColumnData data)
		{
			columns = new ArrayList();
			this.data = data;
		}

		/// <summary>
		/// Each width becomes the sum of the sub-columns' widths for the same medium, while heights
		/// keep their current values; for example, sub-columns 40 and 60 wide give 100.
		/// </summary>
		private void ReSize()
		{
			data.A3PrintSize = new Size(0,data.A3PrintSize.Height);
			data.A4PrintSize = new Size(0,data.A4PrintSize.Height);
			data.ScreenSize = new Size(0,data.ScreenSize.Height);
			foreach(HeaderColumn hc in columns)
			{
				data.A3PrintSize = new Size(data.A3PrintSize.Width+hc.Data.A3PrintSize.Width,data.A3PrintSize.Height);
				data.A4PrintSize = new Size(data.A4PrintSize.Width+hc.Data.A4PrintSize.Width,data.A4PrintSize.Height);
				data.ScreenSize = new Size(data.ScreenSize.Width+hc.Data.ScreenSize.Width,data.ScreenSize.Height);
			}
		}

		/// <summary>
		/// Draws this header's box and text at (x, y), then prints each sub-column whose Odd flag
		/// equals odd directly beneath it, advancing x by each returned width.
		/// </summary>
		public override PrintData Print(Graphics g, int x, int y, bool odd, PaperKind kind)
		{
			PrintData pd = new PrintData();
			Rectangle rect;
			switch(kind)
			{
				case PaperKind.A3:
					rect=new Rectangle(x,y,data.A3PrintSize.Width,data.A3PrintSize.Height);
					pd.Width = data.A3PrintSize.Width;
					break;
				case PaperKind.A4:
					rect = new Rectangle(x,y,data.A4PrintSize.Width,data.A4PrintSize.Height);
					pd.Width = data.A4PrintSize.Width;
					break;
				default:
					rect = new Rectangle(0,0,0,0);
					break;
			}
			GraphicObjects.Initialize();
			g.DrawRectangle(GraphicObjects.Pen,rect);
			g.DrawString(data.Text,GraphicObjects.Font,GraphicObjects.Brush,rect,GraphicObjects.MiddleCenter);
			int newx = x;
			// With no sub-column printed, the height is the header rectangle's own.
			pd.Height = rect.Height;
			bool leader = true;
			foreach(HeaderColumn hc in columns)
			{
				if(hc.Data.Odd == odd)
				{
					PrintData pdl = hc.Print(g,newx,y+rect.Height,odd,kind);
					// The first printed sub-column sets the height; heights returned by later ones
					// do not change the result.
					if(leader)
					{
						leader = false;
						pd.Height = rect.Height + pdl.Height;
					}
					newx = newx + pdl.Width;
				}
			}
			return pd;
		}

		/// <summary>
		/// The same index and data go by ref to each sub-column in turn, so each one sees what
		/// earlier ones changed.
		/// </summary>
		public override void GetContentsData(PaperKind kind, ref int index, ref ContentsData data)
		{
			foreach(HeaderColumn hc in columns)
			{
				hc.GetContentsData(kind, ref index, ref data);
			}
		}
		/// <summary>
		/// Scales this column's own width for the medium by coeff, truncating toward zero, then
		/// scales every sub-column the same way; heights stay unchanged and the new own width is
		/// returned.
		/// </summary>
		public override int ReScale(PaperKind kind, double coeff)
		{
			int ret = 0;
			switch(kind)
			{
				case PaperKind.A3:
					data.A3PrintSize = new Size((int)(data.A3PrintSize.Width*coeff),data.A3PrintSize.Height);
					ret = data.A3PrintSize.Width;
					break;
				case PaperKind.A4:
					data.A4PrintSize = new Size((int)(data.A4PrintSize.Width*coeff),data.A4PrintSize.Height);
					ret = data.A4PrintSize.Width;
					break;
				default:
					data.ScreenSize = new Size((int)(data.ScreenSize.Width*coeff),data.ScreenSize.Height);
					ret = data.ScreenSize.Width;
					break;
			}
			int i;
			HeaderColumn hc;
			for(i=0;i<columns.Count;i++)
			{
				hc = (HeaderColumn)columns[i];
				hc.ReScale(kind,coeff);
			}
			//korekta
			int size = 0;
			// Truncation can make the children's sum differ from the parent's width, so the last
			// sub-column takes up the difference. For example, width 100 with coeff 0.5 turns
			// children 33, 33 and 34 into 16, 16 and 17, which sum to 49, and the last is widened
			// to 18.
			for(i=0;i<columns.Count;i++)
			{
				hc = (HeaderColumn)columns[i];
				switch(kind)
				{
					case PaperKind.A3:
						size += hc.Data.A3PrintSize.Width;
						break;
					case PaperKind.A4:
						size += hc.Data.A4PrintSize.Width;
						break;
					default:
						size += hc.Data.ScreenSize.Width;
						break;
				}
				if(i == columns.Count-1 && size != ret)
				{
					int diff = 0;
					if(size < ret)
						diff = ret-size;
					else
						diff = ret-size;
					switch(kind)
					{
						case PaperKind.A3:
							hc.Data.A3PrintSize = new Size(hc.Data.A3PrintSize.Width+diff,hc.Data.A3PrintSize.Height);
							break;
						case PaperKind.A4:
							hc.Data.A4PrintSize = new Size(hc.Data.A4PrintSize.Width+diff,hc.Data.A4PrintSize.Height);
							break;
						default:
							hc.Data.ScreenSize = new Size(hc.Data.ScreenSize.Width+diff,hc.Data.ScreenSize.Height);
							break;
					}
				}
			}
			return ret;
		}
	}
}
