/*
 * A typed view over an ArrayList of flow process descriptors. Because the indexer casts, an item
 * of another type added through the base members throws when read here.
 */
using System.Collections;

namespace JalvoVan.Std.Bom.Interfaces
{
	public class FlowProcessDescriptorsCollection : ArrayList, IFlowProcessesDescriporsCollection
	{
		#region IFlowProcessDescriptorsCollection Members

		public IFlowProcessDescriptor this[int index]
		{
			get { return (IFlowProcessDescriptor)(base[index]); }
		}

		public void Add(IFlowProcessDescriptor flowProcessDescriptor)
		{
			base.Add (flowProcessDescriptor);
		}

		#endregion
	}
}
