// Stand-in for the element list of the XDesigner RTF DOM library, which no registry serves.
// Only the members that src/XDesigner/RTF calls.
using System;
using System.Collections;

namespace XDesigner.RTF
{
	/// <summary>
	/// A list of RTF DOM elements.
	/// </summary>
	[Serializable]
	public class RTFDomElementList : CollectionBase
	{
		public void Add(RTFDomElement element)
		{
			this.List.Add(element);
		}
	}
}
