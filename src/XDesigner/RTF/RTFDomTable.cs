using System;

#pragma warning disable 1591
namespace XDesigner.RTF
{
	/// <summary>
	/// Represents a Table element in an RTF DOM.
	/// </summary>
	[Serializable()]
	public class RTFDomTable : RTFDomElement
	{
		private RTFDomElementList myColumns = new RTFDomElementList();
		
		/// <summary>
		/// Initializes an empty RTFDomTable object.
		/// </summary>
		public RTFDomTable()
		{
		}

		/// <summary>
		/// A list of columns in the table.
		/// </summary>
		public RTFDomElementList Columns
		{
			get { return myColumns; }
			set { myColumns = value; }
		}

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>A string, describing the element</returns>
		public override string ToString()
		{
			// Elements holds the rows, so the row count is the number of child elements.
			return "Table(Rows:" + this.Elements.Count + " Columns:" + myColumns.Count + ")";
		}

		/// <summary>
		/// Creates a copy of this element.
		/// </summary>
		public override RTFDomElement Clone()
		{
			// The base clone copies the column list reference, so the copy and this table share
			// one Columns list.
			RTFDomTable table = (RTFDomTable)base.Clone();
			// Attributes are cloned so that changing them on the copy leaves this table's
			// attributes unchanged.
			table.Attributes = this.Attributes.Clone();

			table.Elements.Clear();

			foreach (RTFDomElement element in this.Elements)
			{
				table.Elements.Add(element.Clone());
			}

			return table;
		}
	}
}

#pragma warning restore 1591
