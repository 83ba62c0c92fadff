/*
 * Read-only bundle of background color, text color and font. The parameterless constructor uses
 * the system control colors and an 8.25-point regular Microsoft Sans Serif.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FENLETEC.Classes.Themes
{
	public sealed class ThemeData
	{
		private Color backColor;
		public Color BackColor
		{
			get{ return backColor;}
		}


		private Color foreColor;
		public Color ForeColor
		{
			get{return foreColor;}
		}

		private Font font;
		public Font Font
		{
			get{return font;}
		}

		public ThemeData():this(SystemColors.Control, SystemColors.ControlText, new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0))))
		{}


		public ThemeData(Color backColor, Color foreColor, Font font)
		{
			this.backColor=backColor;
			this.foreColor=foreColor;
			this.font=font;
		}
	}
}
