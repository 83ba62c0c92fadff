/*
 * Holds one paragraph's alignment and left and right indentation. It starts as left-aligned with
 * zero indents, and its setters store any value given without checks.
 */
namespace Net.Pelsanex.NRtfTree.Util
{
	/// <summary>
	/// Stores paragraph formatting information
	/// </summary>
	public class RtfParFormat
	{
		private TextAlignment alignment = TextAlignment.Left;
		private float leftIndentation = 0;
		private float rightIndentation = 0;

		#region Properties

		public TextAlignment Alignment
		{
			get
			{
				return this.alignment;
			}
			set
			{
				this.alignment = value;
			}
		}

		public float LeftIndentation
		{
			get
			{
				return this.leftIndentation;
			}
			set
			{
				this.leftIndentation = value;
			}
		}

		public float RightIndentation
		{
			get
			{
				return this.rightIndentation;
			}
			set
			{
				this.rightIndentation = value;
			}
		}
		#endregion
	}
}
