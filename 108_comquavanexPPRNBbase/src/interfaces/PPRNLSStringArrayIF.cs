/*
 * Indexed list of internal names, each translatable to a session-specific display name by index or
 * by internal name.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	using System;

	public interface PPRNLSStringArrayIF
	{
		public int getNameCount();
		public String getInternalName(int iIndex);
		public String getNLSName(com.quavanex.catjsystem.CATSession iSession, int iIndex);
		public String getNLSName(com.quavanex.catjsystem.CATSession iSession, String iInternalName);
		public String[] getInternalNames();
	}
}
