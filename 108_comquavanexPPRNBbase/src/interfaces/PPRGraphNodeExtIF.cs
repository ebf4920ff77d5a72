/*
 * Graph node carrying an indexed list of property names and values.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	using System;

	public interface PPRGraphNodeExtIF : PPRGraphNodeIF
	{
		public int getPropertiesSize();
		public String getPropertyName(int idx);
		public String getPropertyValue(int idx);
	}
}
