/*
 * Declares a flow process descriptor with an internal name and a display name. It also declares an
 * enumerable, indexed collection of descriptors that can be counted and added to.
 */
using System.Collections;

namespace JalvoVan.Std.Bom.Interfaces 
{
	public interface IFlowProcessDescriptor 
	{
		string Name{get;}	
		string DisplayName{get;}
	}


	public interface IFlowProcessesDescriporsCollection: IEnumerable
	{
		int Count{get;}
		IFlowProcessDescriptor this[ int index ]{get;}
		void Add( IFlowProcessDescriptor flowProcessDescriptor );
	}
}
