// Stand-in for the attribute list of the XDesigner RTF DOM library, which no registry serves.
// Only the members that src/XDesigner/RTF calls.
using System;
using System.Collections.Generic;

namespace XDesigner.RTF
{
	/// <summary>
	/// The attributes of an element: RTF keyword and its value.
	/// </summary>
	[Serializable]
	public class RTFAttributeList : Dictionary<string, int>
	{
		public RTFAttributeList Clone()
		{
			RTFAttributeList list = new RTFAttributeList();
			foreach (KeyValuePair<string, int> attribute in this)
			{
				list.Add(attribute.Key, attribute.Value);
			}
			return list;
		}
	}
}
