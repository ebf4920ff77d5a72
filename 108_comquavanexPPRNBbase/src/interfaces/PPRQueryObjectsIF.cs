/*
 * Queried objects read by position, or by object ID plus attribute name.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	using System;

	public interface PPRQueryObjectsIF
	{
		public String getObjectID(int numObject);
		public Object getObjectAttributeValue(String objectId, String attributeName);		
		
		public int getObjectsCount();
	}
}
