// Stand-in for the color table of the XDesigner RTF DOM library, which no registry serves.
// Only the members that src/XDesigner/RTF calls.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace XDesigner.RTF
{
	/// <summary>
	/// The colors of an RTF document.
	/// </summary>
	[Serializable]
	public class RTFColorTable
	{
		private List<Color> myColors;

		public RTFColorTable(params Color[] colors)
		{
			myColors = new List<Color>(colors);
		}

		public int Count
		{
			get { return myColors.Count; }
		}

		public Color this[int index]
		{
			get { return myColors[index]; }
		}
	}
}
