namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	using com.quavanex.PPRNBbase.interfaces;
	using com.ms.vjsharp.cor;
	
	/// <summary> Format of an attribute definition
	/// Attribute name, Attribute type,
	/// Attribute are translatable, External values, Help values
	/// 
	/// </summary>
	public class PPRAttributeDefinition
	{
		
		public PPRNLSStringIF _attributeName;
		public int _type;
		/// <summary>
		/// The operators are stored but never exposed through a getter in this class.
		/// </summary>
		public PPRNLSStringArrayIF _operators;
		
		public PPRAttributeDefinition(PPRNLSStringIF iAttribute, int iType):base()
		{
			
			_attributeName = null;
			_type = 0;
			_operators = null;
			_attributeName = iAttribute;
			_type = iType;
		}
		
		public virtual PPRNLSStringIF getAttributeName()
		{
			return _attributeName;
		}
		
		public virtual int getType()
		{
			return _type;
		}

		public virtual void  setOperators(PPRNLSStringArrayIF iOperators)
		{
			_operators = iOperators;
		}
	}
}
