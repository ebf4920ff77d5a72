/*
 * Looks up the parent of a type within a given adapter.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	using System;

	public interface PPRTypeModelIF
	{
		public String getParentType(String iAdapter, String iType);
	}
}
