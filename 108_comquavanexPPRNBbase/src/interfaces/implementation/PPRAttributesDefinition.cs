/*
 * Keeps attribute definitions in a Vector in insertion order and answers the attribute-definition
 * queries by position. Name, internal name and type come from the stored entries through
 * getAttributeDef. The other queries give fixed answers: null for operators, authorized values,
 * help values and default operator, true for translatability and false for sortability.
 */
namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	using java.lang;
	using java.util;
	using com.quavanex.PPRNBbase.interfaces;
	using com.ms.vjsharp.cor;
	
	public partial class PPRAttributesDefinition:PPRAttributesDefinitionIF, PPRAttributesDefinitionSortIF
	{
		private Vector _attributesDefinition;
		
		public PPRAttributesDefinition():base()
		{
			_attributesDefinition = null;
			
			_attributesDefinition = new Vector();
		}
		
		/// <summary>
		/// max only sets the Vector's starting capacity; more attributes can still be added past
		/// it.
		/// </summary>
		public PPRAttributesDefinition(int max):base()
		{
			_attributesDefinition = null;
			
			_attributesDefinition = new Vector(max);
		}
		
		public virtual void  add(PPRAttributeDefinition attribute)
		{
			_attributesDefinition.addElement(attribute);
		}

		public virtual int getAttributesCount()
		{
			return _attributesDefinition.size();
		}
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF getAttributeName(int numAttribute)
		{
            PPRAttributesDefinition self = this;
			// When no definition is found the name is null, and getAttributeInternalName then
			// returns null as well.
			PPRAttributeDefinition attr = self.getAttributeDef(numAttribute);
			if (attr != null)
			{
				return attr.getAttributeName();
			}
			return null;
		}
		
		public virtual global::System.String getAttributeInternalName(int numAttribute)
		{
			PPRNLSStringIF attr = getAttributeName(numAttribute);
			if (attr != null)
			{
				return attr.getInternalName();
			}
			return null;
		}
		
		public virtual int getAttributeType(int numAttribute)
		{
			PPRAttributesDefinition self = this;
			PPRAttributeDefinition attr = self.getAttributeDef(numAttribute);
			if (attr != null)
			{
				return attr.getType();
			}
			// -1 stands for a position that has no definition.
			return - 1;
		}
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF getAttributeOperators(int numAttribute)
		{
            return null;
        }
		
		public virtual bool isAttributeValueTranslatable(int numAttribute)
		{
			// Every attribute is reported translatable, whatever its index.
			return true;
		}
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF getAttributeAuthorizedValues(int numAttribute)
		{
			// No value case
			return null;
		}
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF getAttributeHelpValues(int numAttribute)
		{
			return null;
		}
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF getAttributeDefaultOperator(int numAttribute)
		{
			return null;
		}
		
		public virtual bool isAttributeValueSortable(int numAttribute)
		{
			return false;
		}
	}
}
