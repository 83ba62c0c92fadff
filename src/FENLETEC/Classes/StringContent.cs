/*
 * Prints one row of text cells with borders and can continue a cell's text across several calls,
 * such as over page breaks. Each string in strings belongs to the column of the same index in
 * widths; a cell marked Skip hands its width to the next cell, which is then drawn as one wider
 * cell. Per-column progress lives in printed, created on the first Print. GetString strips the
 * characters already printed, and Print fits as much of the rest as the height allows, ending at a
 * space or newline, then adds that count to printed. GetPrintSize measures the remaining text to
 * size the row.
 */
using System.Collections.Generic;
using System.Drawing;

namespace FENLETEC.Classes
{
	public abstract class StringContent : Content
	{
		public StringContentDataCollection strings;

		public StringContent()
		{
			strings = new StringContentDataCollection();
		}

		/// <summary>
		/// With start 0 this drops the first count characters, leaving the part of the cell's text
		/// not yet printed.
		/// </summary>
		private string GetString(int index, int start, int count)
		{
			return strings[index].Napis.Remove(start, count);
		}

		private StringFormat GetStringFormat(int index)
		{
			return (strings[index].Format);
		}

		/// <summary>
		/// With widths 50, 30 and 40 and the middle cell skipped, this draws rectangles of width 50
		/// at x and 70 at x + 50, matching the layout Print uses.
		/// </summary>
		private void DrawRectangles(Graphics g, int x, int y, int height)
		{
			int startX = x;
			int width = 0;
			for (int i = 0; i < widths.Count; i++)
			{
				width += widths[i];
				if (strings[i].Skip) continue;
				g.DrawRectangle(GraphicObjects.Pen, startX, y, width, height);
				if (!strings[i].Skip)
				{
					startX += width;
					width = 0;
				}
			}
		}

		public override PrintData Print(Graphics g, int x, int y, int width, int height, bool draw, bool odd)
		{
			PrintData printData = new PrintData();
			
			int startX = x;
			int charsFitted;
			int linesFilled;
			SizeF size;

			if (printed == null)
			{
				printed = new PrintedDataCollection();
				for (int i = 0; i < widths.Count; i++)
				{
					printed[i] = new PrintedData();
				}
			}

			int printedWidth = 0;
			// Measured before the loop, while printed still holds the counts from earlier calls,
			// so the height covers exactly the text this call prints.
			printData.PrintedSize = GetPrintSize(g, height);

			for (int i = 0; i < widths.Count; i++)
			{
				printedWidth += widths[i];
				if (strings[i].Skip) continue;

				if (!printed[i].IsWhole)
				{
					string checkString = GetString(i, 0, printed[i].Characters);
					size = g.MeasureString(checkString, GraphicObjects.Font, new SizeF((float)printedWidth, (float)height), GetStringFormat(i), out charsFitted, out linesFilled);
					int oldCharsFitted = charsFitted;
					bool dosingle = false;

					// When the text does not fit and wraps onto several lines, dosingle forces a
					// step back to a word boundary; a single-line overflow sets oldCharsFitted to
					// -1, so the cell is not marked whole.
					if (checkString.Length != charsFitted)
					{
						if (linesFilled > 1) dosingle = true;
						else oldCharsFitted = -1;
					}

					checkString = checkString.Remove(charsFitted, checkString.Length - charsFitted);

					SizeF currentSize = g.MeasureString(checkString, GraphicObjects.Font, printedWidth, GetStringFormat(i));

					// Example: the remainder "one two three" fits as "one two t" over two lines;
					// the loop drops the 't', then the space, leaving "one two", so " three" waits
					// for the next call. Backing off stops at a space, at the start of the text,
					// right after a newline, or once the text is no taller than the first
					// measurement.
					while (currentSize.Height > size.Height && linesFilled > 1 || dosingle)
					{
						//szukaj znaku spacji, albo znaku nowej linii, aby dzielić tam tekst
						if (checkString[charsFitted - 1] == ' ')
							dosingle = false;
						else dosingle = true;

						--charsFitted;
						checkString = checkString.Remove(charsFitted, checkString.Length - charsFitted);

						if (charsFitted == 0 || (checkString[charsFitted - 1] == '\n'))
						{
							break;
						}
						else
						{
							currentSize = g.MeasureString(checkString, GraphicObjects.Font, printedWidth, GetStringFormat(i));
						}
					}

					// Whole only when nothing was trimmed, that is, the first measurement already
					// covered the full remainder; otherwise both the cell and the whole content
					// are flagged as unfinished.
					if (oldCharsFitted == checkString.Length)
						printed[i].IsWhole = true;
					else
					{
						whole = false;
						printData.IsWhole = false;
					}

					if (drukuj) g.DrawString(checkString, GraphicObjects.Font, GraphicObjects.Brush, new Rectangle(startX, y, printedWidth, size.ToSize().Height), GetStringFormat(i));

					// The count advances by the characters drawn, so the next call's GetString
					// starts right after them.
					printed[i].Characters += charsFitted;
					printed[i].Lines += linesFilled;
				}

				if (!strings[i].Skip)
				{
					startX += printedWidth;
					printedWidth = 0;
				}
			}
			if(drukuj) DrawRectangles(g, x, y, printData.PrintedSize.ToSize().Height);
			return (printData);
		}

		public override SizeF GetPrintSize(Graphics g, int height)
		{
			// Before the first Print nothing is tracked, so the size is empty; otherwise this
			// returns the tallest remaining text, each column measured at its own width.
			if (printed == null) return (new SizeF());
			SizeF maxsize = new SizeF(0.0f, 0.0f);

			for (int i = 0; i < widths.Count; i++)
			{
				string checkString = GetString(i, 0, printed[i].Characters);
				int cf, lf;
				SizeF size = g.MeasureString(checkString, GraphicObjects.Font, new SizeF((float)widths[i], (float)height), GetStringFormat(i), out cf, out lf);

				if (size.ToSize().Height > maxsize.ToSize().Height)
					maxsize = size;
			}
			return (maxsize);
		}
	}

	/// <summary>
	/// Text, alignment and skip flag of one cell; the defaults are an empty string,
	/// GraphicObjects.TopCenter and false.
	/// </summary>
	public sealed class StringContentData
	{
		public string napis;
		private StringFormat format;
		private bool skip;

		public string Napis
		{
			get { return napis; }
			set { napis = value; }
		}
		public StringFormat Format
		{
			get { return format; }
			set { format = value; }
		}
		public bool Skip
		{
			get { return skip; }
			set { skip = value; }
		}

		public StringContentData()
		{
			napis = "";
			format = GraphicObjects.TopCenter;
			skip = false;
		}

		public StringContentData(string napis)
		{
			this.napis = napis;
			this.format = GraphicObjects.TopCenter;
			this.skip = false;
		}

		public StringContentData(StringFormat format)
		{
			this.napis = "";
			this.format = format;
			this.skip = false;
		}

		public StringContentData(bool skip)
		{
			this.napis = "";
			this.format = GraphicObjects.TopCenter;
			this.skip = skip;
		}

		public StringContentData(string napis, StringFormat format)
		{
			this.napis = napis;
			this.format = format;
			this.skip = false;
		}

		public StringContentData(string napis, StringFormat format, bool skip)
		{
			this.napis = napis;
			this.format = format;
			this.skip = skip;
		}
	};
}
