using System.Collections.Generic;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmIntegrationTools;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Foundation.Data.Integration
{
	/// <summary>
	/// The mapping formats of one integration, as the integration store of the session holds them:
	/// each CAD property of a property group mapped to a class attribute.
	/// </summary>
	public class IntegrationMappingFormats
	{
		private struct Mapping
		{
			public string GroupType;
			public string GroupName;
			public string PropertyName;
			public short ClassId;
			public string AttributeName;
		}

		private readonly List<Mapping> mappings = new List<Mapping>();

		/// <summary>Null when the session has no integration store or the integration no mappings.</summary>
		public static IntegrationMappingFormats GetMappingFormats(string integrationName, ISmSession session)
		{
			ISmIntegrationStore store = session.GetService("SmIntegrationTool.SmIntegrationStore") as ISmIntegrationStore;
			if (store == null)
				return null;
			ISmPropertyGroupTypes types = store.GetGroupTypesForApplication(integrationName);
			IntegrationMappingFormats result = new IntegrationMappingFormats();
			for (int t = 0; t < types.Count; t++)
				for (int g = 0; g < types[t].Groups.Count; g++)
				{
					ISmPropertyGroup group = types[t].Groups[g];
					for (int p = 0; p < group.Properties.Count; p++)
					{
						ISmGroupProperty property = group.Properties[p];
						for (int m = 0; m < property.Mappings.Count; m++)
						{
							Mapping mapping = new Mapping();
							mapping.GroupType = types[t].Name;
							mapping.GroupName = group.Name;
							mapping.PropertyName = property.Name;
							mapping.ClassId = property.Mappings[m].ClassId;
							mapping.AttributeName = property.Mappings[m].Attribute.Name;
							result.mappings.Add(mapping);
						}
					}
				}
			return result.mappings.Count > 0 ? result : null;
		}

		/// <summary>Writes one record a mapping into the client's record list.</summary>
		public void GetMappingFormatsForClient(SmRecordList result)
		{
			result.AddHeader("GROUP_TYPE", 255, SmDataTypesEnum.smTypeChar);
			result.AddHeader("GROUP_NAME", 255, SmDataTypesEnum.smTypeChar);
			result.AddHeader("PROPERTY_NAME", 255, SmDataTypesEnum.smTypeChar);
			result.AddHeader("CLASS_ID", 2, SmDataTypesEnum.smTypeInteger);
			result.AddHeader("ATTRIBUTE_NAME", 255, SmDataTypesEnum.smTypeChar);
			foreach (Mapping m in mappings)
			{
				int row = result.AddRecord();
				result.set_ValueAsString("GROUP_TYPE", row, m.GroupType);
				result.set_ValueAsString("GROUP_NAME", row, m.GroupName);
				result.set_ValueAsString("PROPERTY_NAME", row, m.PropertyName);
				result.set_ValueAsSmallInt("CLASS_ID", row, m.ClassId);
				result.set_ValueAsString("ATTRIBUTE_NAME", row, m.AttributeName);
			}
		}
	}
}
