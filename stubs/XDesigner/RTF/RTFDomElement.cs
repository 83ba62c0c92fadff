// Stand-in for the base element of the XDesigner RTF DOM library, which no registry serves.
// Only the members that src/XDesigner/RTF calls.
using System;

namespace XDesigner.RTF
{
	/// <summary>
	/// An element of an RTF DOM with its child elements.
	/// </summary>
	[Serializable]
	public abstract class RTFDomElement
	{
		private RTFAttributeList myAttributes = new RTFAttributeList();
		private RTFDomElementList myElements = new RTFDomElementList();

		/// <summary>
		/// A locked element is not changed by an editor.
		/// </summary>
		public bool Locked { get; set; }

		public RTFAttributeList Attributes
		{
			get { return myAttributes; }
			set { myAttributes = value; }
		}

		/// <summary>
		/// The child elements.
		/// </summary>
		public RTFDomElementList Elements
		{
			get { return myElements; }
		}

		/// <summary>
		/// The texts of the child elements, joined.
		/// </summary>
		public virtual string InnerText
		{
			get
			{
				System.Text.StringBuilder text = new System.Text.StringBuilder();
				foreach (RTFDomElement element in myElements)
				{
					text.Append(element.InnerText);
				}
				return text.ToString();
			}
		}

		/// <summary>
		/// Creates a copy of this element with copies of its attributes and child elements.
		/// </summary>
		public virtual RTFDomElement Clone()
		{
			RTFDomElement element = (RTFDomElement)this.MemberwiseClone();
			element.myAttributes = myAttributes.Clone();
			element.myElements = new RTFDomElementList();
			foreach (RTFDomElement child in myElements)
			{
				element.myElements.Add(child.Clone());
			}
			return element;
		}
	}
}
