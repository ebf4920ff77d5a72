/*
 * Gives the select-under manager the same connection name and the same connection test as the
 * query manager, through PPRPersistencyConnections.
 */
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.PPRNBregistry.services.persistency.query;

namespace com.quavanex.PPRNBregistry.services.persistency.selectunder
{
	public partial class PPRPersistencySelectUnderManager
	{
		private void initConnectionName(CATEnvironment iEnv)
		{
			_connectionName = PPRPersistencyConnections.declare(iEnv);
		}

		private void testConnectionDriver()
		{
			_valid = PPRPersistencyConnections.test(_connectionName);
		}
	}
}
