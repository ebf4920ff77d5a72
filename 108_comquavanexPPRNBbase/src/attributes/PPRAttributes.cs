using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBbase.attributes
{
	/// <summary>Lookups in attribute definitions.</summary>
	public class PPRAttributes
	{
		/// <summary>The index of the attribute of that internal name, -1 when the definition has none.</summary>
		public static int getAttributeIndex(PPRAttributesDefinitionIF iDefinition, string iInternalName)
		{
			for (int i = 0; iDefinition != null && i < iDefinition.getAttributesCount(); i++)
				if (iInternalName != null && iInternalName.Equals(iDefinition.getAttributeInternalName(i)))
					return i;
			return -1;
		}
	}
}
