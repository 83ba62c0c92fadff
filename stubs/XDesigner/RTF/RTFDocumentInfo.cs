// Stand-in for the document info of the XDesigner RTF DOM library, which no registry serves.
// Only the members that src/XDesigner/RTF calls.
using System;

namespace XDesigner.RTF
{
	/// <summary>
	/// The information items of an RTF document as text.
	/// </summary>
	[Serializable]
	public class RTFDocumentInfo
	{
		private string[] myStringItems = new string[0];

		public string[] StringItems
		{
			get { return myStringItems; }
			set { myStringItems = value; }
		}
	}
}
