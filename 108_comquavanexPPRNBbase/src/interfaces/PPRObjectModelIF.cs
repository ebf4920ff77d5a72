/*
 * Common view of an object: validity, identifiers, attribute definitions filtered by a mask
 * string, attribute values by name, and tab rendering.
 */
namespace com.quavanex.PPRNBbase.interfaces
{
	using System;
	using java.util;
	using uid;

	
	/// <summary>
	/// Root interface of an Object like iPPRFile, iPPRMenu
	/// </summary>
	public interface PPRObjectModelIF
	{
		public bool isObjectValid();
		public String getObjectID();
		public uid.PortalUID getPortalUID();

		public PPRAttributesDefinitionIF getAttributesDefinition(
				com.quavanex.catjsystem.CATSession iSession, 
				String iMask);

		/// <summary>
		/// Two lookups by attribute name, one returning the internal value and one the plain value.
		/// </summary>
		public Object getObjectAttributeInternalValue(String attributeName);
		public Object getObjectAttributeValue(String attributeName);
		public PPRTabRenderingIF getTabRendering(com.quavanex.catjsystem.CATSession iSession);
	}
}
