/*
 * A mapped item that connects two objects, each identified by object id and class id.
 */
namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
	public interface IMappedLink : IMappedItem 
	{
		short ToClassId
		{
			get;
			set;
		}

		short FromClassId
		{
			get;
			set;
		}

		int ToObjectId
		{
			get;
			set;
		}

		int FromObjectId
		{
			get;
			set;
		}

	

	}
}
