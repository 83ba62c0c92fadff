// Stand-in for the format info of the XDesigner RTF DOM library, which no registry serves.
// src/XDesigner/RTF calls none of its members.
using System;

namespace XDesigner.RTF
{
	/// <summary>
	/// The format of a paragraph.
	/// </summary>
	[Serializable]
	public class DocumentFormatInfo
	{
	}
}
