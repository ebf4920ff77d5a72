/*
 * A mapped item that also carries a name, a policy and a state.
 */
namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
	public interface IMappedObject : IMappedItem 
	{
		string Name
		{
			get;
			set;
		}

		string Policy
		{
			get;
			set;
		}

		string State
		{
			get;
			set;
		}

		

	}
}
