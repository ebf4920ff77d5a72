using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.catjsystem.catjsypersistency;

namespace com.quavanex.PPRNBregistry.services.persistency.query
{
	public partial class PPRPersistencyQueryManager
	{
		/// <summary>
		/// The connection named by PPRPersistencyConnection (default "PPRNavigator"), declared with the
		/// repository PPRPersistencyRepository (default: the sessions' CATSessionRepository) when not declared yet.
		/// </summary>
		private void initConnectionName(CATEnvironment iEnv)
		{
			_connectionName = PPRPersistencyConnections.declare(iEnv);
		}

		/// <summary>The connection is valid when its database answers.</summary>
		private void testConnectionDriver()
		{
			_valid = PPRPersistencyConnections.test(_connectionName);
		}
	}

	internal static class PPRPersistencyConnections
	{
		internal static string declare(CATEnvironment iEnv)
		{
			string name = iEnv.getValue("PPRPersistencyConnection", "PPRNavigator");
			string url = iEnv.getValue("PPRPersistencyRepository", iEnv.getValue("CATSessionRepository", null));
			if (CATPersistencyManager.getConnection(name) == null && url != null)
				CATPersistencyManager.createInstance(name, new string[] { url });
			return name;
		}

		internal static bool test(string iName)
		{
			CATConnection c = CATPersistencyManager.getConnection(iName);
			try
			{
				if (c != null)
					c.check();
				return c != null;
			}
			catch (CATPersistencyException e)
			{
				java.lang.System.err.println("PPR persistency: " + e.getMessage());
				return false;
			}
		}
	}
}
