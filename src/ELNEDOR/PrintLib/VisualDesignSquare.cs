/*
 * A WinForms user control that keeps one root PrintSquare and draws its tree of nested squares,
 * both at design time and at run time. On every paint the root is pinned to the control's origin
 * and client size, the sizes and positions of the tree are recomputed, and the tree is painted
 * onto a white background. SzablonBilansTest replaces the root's children with a sample one-page
 * balance layout built from nested squares, measured with the default print font. GetUniqueName
 * and GetName hand out names of the form PrintSquareN that no direct child of the root already
 * carries.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ELNEDOR.PrintLib
{
	/// <summary>
	/// The Windows Forms designer uses PrintSquareControlDesigner for this control in place of the
	/// default UserControl designer.
	/// </summary>
	[System.ComponentModel.Designer(typeof(PrintSquareControlDesigner))]
	public class VisualDesignSquare : UserControl, ISupportUniqueName
	{
		private System.ComponentModel.Container components = null;
		
		protected override void Dispose( bool disposing )
		{
			// disposing is false when the call comes from a finalizer, and managed members must
			// not be touched then, so the container is disposed only on an explicit Dispose.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


        /// <summary>
        /// Root of the layout tree. OnPaint draws it, SzablonBilansTest fills it, and GetName
        /// checks its direct children for taken names.
        /// </summary>
        private PrintSquare printSquare = new PrintSquare();
		public VisualDesignSquare()
		{
			InitializeComponent();
			printSquare = new PrintSquare();
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			if (DesignMode) 
			{
				// At design time, if any side of the root's Frame is 0, its FrameColor is set to
				// red. The if has no braces, so only that one assignment depends on the check.
				if(printSquare.Frame.Left==0 ||
					printSquare.Frame.Right==0 ||
					printSquare.Frame.Top==0 ||
					printSquare.Frame.Bottom==0)
				printSquare.FrameColor = Color.Red;
			}
			// Sizes and positions are recomputed after the root square is pinned to the control's
			// origin and client size, on every paint, so resizing the control in the designer
			// resizes the layout too.
			printSquare.HeightSizeType  = SizeType.Absolute ;
			printSquare.WidthSizeType = SizeType.Absolute  ;
			printSquare.Poz	 = new PointF(0f,0f)  ;
			printSquare.Size = new SizeF(this.Size.Width,this.Size.Height);
			printSquare.ResetSizes();
			printSquare.ResetPositions();
		
			// Clearing to white first erases what the previous paint left. base.OnPaint runs last,
			// so it raises the Paint event after the layout is drawn and any handlers draw on top
			// of it.
			e.Graphics.Clear(Color.White);
			printSquare.Paint(e.Graphics);
			base.OnPaint( e );
		}

		

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// VisualDesignSquare
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Name = "VisualDesignSquare";
			this.Size = new System.Drawing.Size(771, 649);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties

		/// <summary>
		/// Assigning a new root takes effect on the next paint, which pins whatever square is
		/// assigned to the control's origin and size. Category only groups the property in the
		/// property grid.
		/// </summary>
		[System.ComponentModel.Category("Member Persisting")]
		public PrintSquare PrintSquare
		{
            get { return printSquare; }
            set { printSquare = value; }
		}
        private bool preview = false;
		/// <summary>
		/// A stored flag with no side effects when set, listed under the Design category in the
		/// property grid.
		/// </summary>
		[System.ComponentModel.Category("Design")]
		public bool Preview
		{
			get { return preview;}
			set { preview = value;}
		}


		#endregion

		#region szablon bilansu
		/// <summary>
		/// Builds a sample balance layout, makes it the only child of the root and recomputes sizes
		/// and positions. The Graphics is used only to measure text in the default font, so widths
		/// fit sample strings in that font. Nothing is drawn here; drawing still happens in
		/// OnPaint. A second call replaces the earlier layout, because the root's children are
		/// cleared first.
		/// </summary>
		public void SzablonBilansTest(Graphics g)
		{
			Font f = global::ELNEDOR.PrintLib.PrintSquare.DefaultFont;
			SolidBrush brush = new SolidBrush(Color.Black);

			// h is the height of one text line. Measuring an accented capital together with a
			// letter that has a descender covers the font's full vertical extent. Every row height
			// below is a multiple of h.
			float h = g.MeasureString("Ój",f).Height;

			float d = g.MeasureString("0000-00-00",f).Width;

			// Four alignments are used below. center is centred both ways, right is right-aligned
			// at the top, left is left-aligned at the bottom, and hC is left-aligned and centred
			// vertically.
			StringFormat center = new StringFormat();
			center.Alignment = StringAlignment.Center;
			center.LineAlignment = StringAlignment.Center;

			StringFormat right = new StringFormat();
			right.Alignment = StringAlignment.Far;
			right.LineAlignment = StringAlignment.Near;

			StringFormat left = new StringFormat();
			left.Alignment = StringAlignment.Near;
			left.LineAlignment = StringAlignment.Far;

			StringFormat hC = new StringFormat();
			hC.Alignment = StringAlignment.Near;
			hC.LineAlignment = StringAlignment.Center;

			PointF punkt = new PointF(5,5);
			// A frame 1 unit wide on all four sides. It is used for every table cell and for the
			// sum row.
			Rant cienki = new Rant();
			cienki.Left = 1;
			cienki.Right = 1;
			cienki.Top = 1;
			cienki.Bottom = 1;
			Rant gruby = new Rant();
			gruby.Left = 5;
			gruby.Right = 5;
			gruby.Top = 5;
			gruby.Bottom = 5;

			// The page square is one unit smaller than the control in each direction, has 10-unit
			// margins, and stacks three sections vertically: header group, document table and
			// footer.
			OnePagePS onePage = new OnePagePS();
			onePage.Text="";
			onePage.HeightSizeType = SizeType.Absolute;
			onePage.WidthSizeType = SizeType.Absolute;
			onePage.SquareType = SquareType.OnePage;
			onePage.PrintPosition = PrintingPositionType.ConstPozition;
			onePage.ChildrenArrange = ChildrenArrangeType.Verticall;
			onePage.PageMargins.Bottom = 10;
			onePage.PageMargins.Left = 10;
			onePage.PageMargins.Right = 10;
			onePage.PageMargins.Top = 10;
			onePage.Width = Width - 1;
			onePage.Height = Height - 1;

			PrintSquare naglowekGrupyPS = new PrintSquare();
			naglowekGrupyPS.SquareType = SquareType.Const;
			naglowekGrupyPS.Text = "Nagłówek grupa";
			naglowekGrupyPS.WidthSizeType = SizeType.AutoSize;
			naglowekGrupyPS.HeightSizeType = SizeType.Absolute;
			// 8 * h is the sum of the three children added below: a 2h subtitle, a 5h column
			// header and a 1h row of column numbers.
			naglowekGrupyPS.Height = 8 * h;
			naglowekGrupyPS.PrintPosition = PrintingPositionType.ConstPozition;
			naglowekGrupyPS.ChildrenArrange = ChildrenArrangeType.Verticall;
			onePage.Childrens.Add(naglowekGrupyPS);

			PrintSquare podtytul = new PrintSquare();
			podtytul.Text = "Kancelaria Notarialna Notariusz Jan Kowalski - Bilans Za dzień 16-10-2006 r.";
			podtytul.WidthSizeType = SizeType.AutoSize;
			podtytul.HeightSizeType = SizeType.Absolute;
			podtytul.Height = 2 * h;
			podtytul.TextFormat = center;
			podtytul.PrintPosition = PrintingPositionType.ConstPozition;
			naglowekGrupyPS.Childrens.Add(podtytul);

			PrintSquare naglowekColumn = new PrintSquare();
			naglowekColumn.Text = "Naglowek kolumn";
			naglowekColumn.WidthSizeType = SizeType.AutoSize;
			naglowekColumn.HeightSizeType = SizeType.Absolute;
			naglowekColumn.Height = 5 * h;
			naglowekColumn.PrintPosition = PrintingPositionType.ConstPozition;
			naglowekColumn.ChildrenArrange = ChildrenArrangeType.Horizontall;
			naglowekGrupyPS.Childrens.Add(naglowekColumn);

			// Each label is cloned from the one before it, so it inherits every setting and only
			// what differs is set. After Opis switches WidthSizeType to AutoSize, the next label
			// has to set Absolute again.
			PrintSquare label;

			label = new PrintSquare();
			label.Text = "Lp.";
			label.WidthSizeType = SizeType.Absolute;
			label.HeightSizeType = SizeType.Absolute;
			label.Frame = cienki;
			label.Height = 5 * h;
			// Fixed column widths are measured from sample strings the column must hold, such as a
			// four-digit row number, a number with a year, or an amount with two decimals.
			label.Width = g.MeasureString("9999" ,f).Width;
			label.TextFormat = center;
			naglowekColumn.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "Numer repertorium";
			label.Width = g.MeasureString("99999/2008" ,f).Width;
			naglowekColumn.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "Opis";
			// Opis is the only header column whose width is not measured. It is left to the layout
			// as AutoSize.
			label.WidthSizeType = SizeType.AutoSize;
			naglowekColumn.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "Podatek od spadków i darowizn";
			label.WidthSizeType = SizeType.Absolute;
			label.Width = g.MeasureString("999999,99" ,f).Width;
			naglowekColumn.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "Podatek od czynnosci cywilnoprawnych";
			naglowekColumn.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "Opłata sądowa";
			naglowekColumn.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "Wynagrodzenie notariusza";
			naglowekColumn.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "Podatek VAT";
			naglowekColumn.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "Wynagrodzenie notariusza brutto";
			naglowekColumn.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "Razem (4,5,6,9)";
			// The total column is widened by one digit over the other amount columns.
			label.Width = g.MeasureString("9999999,99" ,f).Width;
			naglowekColumn.Childrens.Add(label);

			PrintSquare naglowek = new PrintSquare();
			naglowek.Text = "Naglowek kolumn numery";
			naglowek.WidthSizeType = SizeType.AutoSize;
			naglowek.HeightSizeType = SizeType.Absolute;
			naglowek.Height = h;
			naglowek.PrintPosition = PrintingPositionType.ConstPozition;
			naglowek.ChildrenArrange = ChildrenArrangeType.Horizontall;
			naglowekGrupyPS.Childrens.Add(naglowek);

			// The first number cell is cloned from the last header label, so width type, height,
			// frame and position are all set again explicitly. The ten numbered cells mirror the
			// ten header columns one for one and use the same measured widths.
			label = (PrintSquare)label.Clone();
			label.Text = "1";
			label.WidthSizeType = SizeType.Absolute;
			label.HeightSizeType = SizeType.Absolute;
			label.Width = g.MeasureString("9999" ,f).Width;
			label.Height = h;
			label.Frame = cienki;
			label.PrintPosition = PrintingPositionType.ConstPozition;
			naglowek.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "2";
			label.Width = g.MeasureString("99999/2008" ,f).Width;
			naglowek.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "3";
			label.WidthSizeType = SizeType.AutoSize;
			naglowek.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "4";
			label.WidthSizeType = SizeType.Absolute;
			label.Width = g.MeasureString("999999,99" ,f).Width;
			naglowek.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "5";
			naglowek.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "6";
			naglowek.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "7";
			naglowek.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "8";
			naglowek.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "9";
			naglowek.Childrens.Add(label);

			label = (PrintSquare)label.Clone();
			label.Text = "10";
			label.Width = g.MeasureString("9999999,99" ,f).Width;
			naglowek.Childrens.Add(label);


			// The table section sizes itself in both directions and holds the data table followed
			// by the sum row.
			AutoYPS tabelaDokumentow = new AutoYPS();
			tabelaDokumentow.HeightSizeType = SizeType.AutoSize;
			tabelaDokumentow.WidthSizeType = SizeType.AutoSize;
			tabelaDokumentow.SquareType = SquareType.AutoSizeY;
			tabelaDokumentow.PrintPosition = PrintingPositionType.ConstPozition;
			tabelaDokumentow.ChildrenArrange = ChildrenArrangeType.Verticall;
			onePage.Childrens.Add(tabelaDokumentow);



			TableDataPS tableData = new TableDataPS();
			tableData.Text = "Tab1";
			tableData.HeightSizeType = SizeType.AutoSize;
			tableData.WidthSizeType = SizeType.AutoSize;
			tableData.SquareType = SquareType.TableData;
			tableData.PrintPosition = PrintingPositionType.ConstSize;
			tableData.ChildrenArrange = ChildrenArrangeType.Verticall;
			tabelaDokumentow.Childrens.Add(tableData);

			// The row template's cells come from a Clone of the number row, so data cells start
			// with the same widths and frames as the numbered header cells.
			tableData.RowSzablon = new PrintSquare();
			tableData.RowSzablon.Childrens = ((PrintSquare)naglowek.Clone()).Childrens;
			tableData.RowSzablon.HeightSizeType = SizeType.AutoSize;
			tableData.RowSzablon.WidthSizeType = SizeType.AutoSize;
			tableData.RowSzablon.ChildrenArrange = ChildrenArrangeType.Horizontall;
			tableData.RowSzablon.SquareType = SquareType.RowData;
			int i;
			// The loop indexes cells 0 to 9, so it relies on the row having exactly the ten cells
			// built above. Adding a column means changing this bound. Data cells grow in height
			// with their text and are right-aligned at the top.
			for(i=0;i<10;i++)
			{
				tableData.RowSzablon.Childrens[i].HeightSizeType = SizeType.AutoSize;
				tableData.RowSzablon.Childrens[i].TextFormat = right;
			}
			// Index 2 is the Opis column, which is left-aligned and centred vertically instead.
			tableData.RowSzablon.Childrens[2].TextFormat = hC;
			// The template is also added as a child of the table, so it takes part in sizing and
			// positioning with the rest of the tree.
			tableData.Childrens.Add(tableData.RowSzablon);

			// The sum row is one framed line of height h, placed below the data table inside the
			// same section.
			PrintSquare sumWBilans = new PrintSquare();
			sumWBilans.HeightSizeType = SizeType.Absolute;
			sumWBilans.WidthSizeType = SizeType.AutoSize;
			sumWBilans.SquareType = SquareType.Const;
			sumWBilans.Height = h;
			sumWBilans.Text = "Tutaj suma: ";
			sumWBilans.PrintPosition = PrintingPositionType.ConstSize;
			sumWBilans.ChildrenArrange = ChildrenArrangeType.Horizontall;
			sumWBilans.Frame = cienki;
			tabelaDokumentow.Childrens.Add(sumWBilans);

			// The footer is 2h high and stacks two lines of height h: a centred page number and a
			// small-font line aligned bottom-left.
			PrintSquare stopka = new PrintSquare();
			stopka.SquareType = SquareType.Const;
			stopka.WidthSizeType = SizeType.AutoSize;
			stopka.HeightSizeType = SizeType.Absolute;
			stopka.Height = 2 * h;
			stopka.PrintPosition = PrintingPositionType.ConstPozition;
			stopka.ChildrenArrange = ChildrenArrangeType.Verticall;
			onePage.Childrens.Add(stopka);

			// Cloning the footer gives this line its Const type, AutoSize width and vertical
			// arrangement. Only the height, format and text are changed.
			PrintSquare strona = (PrintSquare)stopka.Clone();
			// <VarPageNumber> is a placeholder that the print engine replaces with the page number
			// when the page is printed.
			strona.Text = "Str. <VarPageNumber>";
			strona.Height = h;
			strona.TextFormat = center;
			strona.PrintPosition = PrintingPositionType.ConstPozition;
			stopka.Childrens.Add(strona);

			// The second footer line is cloned from the page-number line and changes only its
			// text, alignment and font.
			strona =(PrintSquare) strona.Clone();
			strona.Text="printlib.example Print Lib 0.01";
			strona.TextFormat = left;
			strona.Font = new Font("Arial",5);
			strona.PrintPosition = PrintingPositionType.ConstPozition;
			stopka.Childrens.Add(strona);


			// Clearing before adding keeps the sample page as the root's single child. Sizes are
			// reset before positions, the same order OnPaint uses.
			printSquare.Childrens.Clear();
			printSquare.Childrens.Add(onePage);
			printSquare.ResetSizes();
			printSquare.ResetPositions();
			brush.Dispose();
		}
		#endregion

		#region ISupportUniqueName Members

		/// <summary>
		/// Starts at one more than the number of direct children and moves upward until a name is
		/// free. Example: with two children named PrintSquare1 and PrintSquare3, it tries
		/// PrintSquare3, finds it taken, and returns PrintSquare4.
		/// </summary>
		public string GetUniqueName()
		{
			return GetName("PrintSquare",PrintSquare.Childrens.Count+1);
		}

		/// <summary>
		/// Compares only against the root's direct children, not against deeper levels of the tree.
		/// Each match restarts the whole scan at index + 1 through recursion, so the returned name
		/// matches no direct child.
		/// </summary>
		public string GetName(string name,int index)
		{
			foreach (PrintSquare pm in PrintSquare.Childrens)
			{
				if (pm.Name == name+index.ToString())
				{
					return GetName(name,index+1);
				}
			}
			return name+index.ToString();
		}



		#endregion
	}
}
