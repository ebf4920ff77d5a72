/*
 * Returns a help URI chosen by adapter, environment and type for a session.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	using System;

	public interface PPRTypeBasedHelpURIModelIF 
	{
		public String getTypeBasedHelpURI(String iAdapter, String iEnv, String iType, com.quavanex.catjsystem.CATSession iSession);
	}
}
