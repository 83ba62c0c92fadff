using System.Diagnostics;

namespace XDesigner.RTF
{
	/// <summary>
	/// An instance viewer, for debug purposes.
	/// </summary>
	public class RTFInstanceDebugView
	{
		private object myInstance = null;

		/// <summary>
		/// Initialize the viewer.
		/// </summary>
		/// <param name="instance">The instance to view.</param>
		public RTFInstanceDebugView(object instance)
		{
			// A null instance is rejected when the viewer is created rather than later, when the
			// debugger reads Items.
			if (instance == null) throw new System.ArgumentNullException("instance");

			myInstance = instance;
		}

		/// <summary>
		/// The items to view.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
		public object Items
		{
			// With RootHidden, the debugger lists the returned array's elements directly under the
			// viewed object instead of under an Items node.
			get
			{
				// Return readable data.
				if (myInstance is System.Collections.IEnumerable)
				{
					System.Collections.CollectionBase items = (System.Collections.CollectionBase)myInstance;

					// The array has one slot per item in Count, so each item shows as its own row.
					object[] itemsCopy = new object[items.Count];
					int index = 0;

					foreach(object item in items)
					{
						itemsCopy[index] = item;
						index++;
					}

					return itemsCopy;
				}
				else if (myInstance is RTFColorTable)
				{
					RTFColorTable ct = (RTFColorTable)myInstance;

					object[] colors = new object[ct.Count];
					for(int i = 0; i < ct.Count; i++)
					{
						colors[i] = ct[i];
					}

					return colors;
				}
				else if (myInstance is RTFDocumentInfo)
				{
					RTFDocumentInfo info = (RTFDocumentInfo)myInstance;
					return info.StringItems;
				}
				else
				{
					return myInstance;
				}
			}
		}
	}
}
