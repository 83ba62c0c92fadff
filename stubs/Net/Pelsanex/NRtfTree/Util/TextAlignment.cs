// Stand-in for the text alignment of the NRtfTree library, which no registry serves.
// Only the value that src/Net/Pelsanex/NRtfTree calls.
namespace Net.Pelsanex.NRtfTree.Util
{
	/// <summary>
	/// The alignment of a paragraph's text.
	/// </summary>
	public enum TextAlignment
	{
		Left
	}
}
