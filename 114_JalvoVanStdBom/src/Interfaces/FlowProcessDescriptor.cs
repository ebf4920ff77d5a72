/*
 * Pairs a flow process name with its display name; both are set in the constructor and only read
 * afterwards.
 */
namespace JalvoVan.Std.Bom.Interfaces
{
	#region FlowProcessDescriptor
	public class FlowProcessDescriptor : IFlowProcessDescriptor
	{
		public FlowProcessDescriptor(string name, string displayName)
		{
			this.name = name;
            this.displayName = displayName;
		}

		#region IFlowProcessDescriptor Members

		public string Name
		{
			get{ return name; }
		}

		public string DisplayName
		{
			get{ return this.displayName; }
		}

		#endregion

		#region Private Memebers
		private string name;
		private string displayName;
		#endregion
	}
	#endregion
}
