// The web-service engine interfaces, as their callers in this part use them.
namespace com.quavanex.PPRNBregistry.controler.interfaces
{
	using System;
	using com.quavanex.catjsystem;

	/// <summary>Runs a named process (logon, logout ...) of the adapters' web services.</summary>
	public interface PPRServiceEngine
	{
		Object executeProcess(CATSession iSession, Object iContext, String iProcess, Object iParameters);
	}
}

namespace com.quavanex.PPRNBregistry.controler.interfaces.type
{
	using System;

	public interface WSColumnDefinition
	{
	}

	public interface WSMetaData
	{
	}

	public interface WSResultSet
	{
	}

	public interface WSResultSetExtended : WSResultSet
	{
		void sort(int column, bool ascending);
	}

	public interface WSDatasResultSetExtended
	{
	}
}
