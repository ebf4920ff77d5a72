/*
 * Pairs one internal name with its display name for a session.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	using System;

	public interface PPRNLSStringIF
	{
		public String getInternalName();
		public String getNLSName(com.quavanex.catjsystem.CATSession iSession);
	}
}
