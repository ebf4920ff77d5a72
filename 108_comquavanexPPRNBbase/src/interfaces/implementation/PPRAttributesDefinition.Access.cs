namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	public partial class PPRAttributesDefinition
	{
		/// <summary>The definition at the index, null outside the list.</summary>
		public virtual PPRAttributeDefinition getAttributeDef(int numAttribute)
		{
			return numAttribute >= 0 && numAttribute < _attributesDefinition.size() ? (PPRAttributeDefinition)_attributesDefinition.elementAt(numAttribute) : null;
		}
	}
}
