/*
 * Holds a 64-bit identifier paired with an integer count in a sealed, mutable holder that offers
 * public get/set properties and two constructors.
 */
namespace FENLETEC.Classes
{
	public sealed class RepertoriumGroupData
	{
		private long id;
		private int operations;

		public long Id
		{
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public int Operations
        {
            get
            {
                return operations;
            }
            set
            {
                operations = value;
            }
        }

		/// <summary>
		/// Sets both fields to zero, which C# already does for fields by default.
		/// </summary>
		public RepertoriumGroupData()
		{
			id = 0;
			operations = 0;
		}

		/// <summary>
		/// Stores the arguments as given, without checks, so negative values are kept.
		/// </summary>
		public RepertoriumGroupData(long id, int operations)
		{
			this.id = id;
			this.operations = operations;
		}
	}
}
