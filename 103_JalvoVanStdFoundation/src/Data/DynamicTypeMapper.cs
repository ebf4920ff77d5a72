using System;
using System.Xml;

namespace JalvoVan.Std.Foundation.Data
{
	/// <summary>
	/// Summary description for DynamicTypeMapper.
	/// </summary>
	public class DynamicTypeMapper
	{
		#region Private Constants
		/// <summary>
		/// The configuration set and section that hold the key-to-type entries.
		/// </summary>
		private const string DynamicTypeMappingsConfigurationSetUri	= "jalvovan.std.dynamicTypeMappings.config";
		private const string DynamicTypeMappingsXmlns				= "http://www.jalvovan.com/dev/ns/config/dynamicTypeMappings/1.0";

		private const string NamespacePrefix						= "nspr";
		private const string NamespacePrefixForSelect				= "nspr:";

		private const string DynamicTypeMappings					= "dynamicTypeMappings";
		private const string DynamicTypeMapping						= "dynamicTypeMapping";
		private const string Key									= "key";
		private const string Type									= "type";
		#endregion


		#region Constructor
		/// <summary>
		/// Do not allow to construct the object
		/// </summary>
		private DynamicTypeMapper()
		{}
		#endregion

		#region Public Methods
		/// <summary>
		/// Get name of type as mapped in the config file. Returns null if not found
		/// </summary>
		/// <param name="typeName">Name of the type</param>
		/// <returns>Mapped Name</returns>
		public static System.Type GetMappedType(string typeName)
		{
			// An empty result stands for "not found" and makes the method return null.
			string mappedName = string.Empty;

			// Assumes the section exists; a missing section makes node null and the next line
			// throws.
			XmlNode node = (XmlNode) Configuration.GetInstance(null)[DynamicTypeMappingsConfigurationSetUri, DynamicTypeMappings];

			XmlNamespaceManager nspManager = new XmlNamespaceManager(node.OwnerDocument.NameTable);
			nspManager.AddNamespace(NamespacePrefix, DynamicTypeMappingsXmlns);

			// Run through all the children
			foreach(XmlNode set in node)
			{
				// If the mapping with the requested key was found, get its type name
				if( set.ChildNodes[0].InnerText == typeName )
					mappedName = set.ChildNodes[1].InnerText;
			}

			if( mappedName == string.Empty )
				return null;

			// Type.GetType also returns null when the mapped name cannot be resolved.
			return System.Type.GetType(mappedName);
		}
		#endregion

	}
}
