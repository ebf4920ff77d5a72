namespace com.quavanex.PPRNBbase.query
{
	using com.ms.vjsharp.cor;
	using com.quavanex.PPRNBbase.utils;
	using com.quavanex.catjsystem;
	
	/// <summary> A search filter defines search criteria based on an attribute name, an operator
	/// and a value. A filter is defined for one and only one attribute.
	/// 
	/// </summary>
	
	public class PPRCriteriaFilter : com.quavanex.PPRNBbase.utils.PPRXmlBase
	{
		private sealed class PPRCriteriaFilterComparator : CATIComparator
		{
			private java.text.Collator _comparator;
			
			public PPRCriteriaFilterComparator()
			{
				_comparator = null;
				_comparator = java.text.Collator.getInstance();
			}
			
			// Implementation of the CATIComparator interface
			public int compare(System.Object arg0, System.Object arg1)
			{
				// Both arguments must be PPRCriteriaFilter instances; any other type makes the
				// cast throw.
				PPRCriteriaFilter f1 = (PPRCriteriaFilter) arg0;
				PPRCriteriaFilter f2 = (PPRCriteriaFilter) arg1;
				
				// We sort first by AttributeName and next by Operand...
				int ro = _comparator.compare(f1.getAttributeName(), f2.getAttributeName());
				if (ro == 0)
					ro = _comparator.compare(f1.getOperand(), f2.getOperand());
				return ro;
			}
		}
		// The filter attribute name.
		private System.String _attributeName;
		// The filter operand.
		private System.String _operand;
		
		
		/// <param name="parent">the catjsyxmlapp object wraps 
		/// </param>
		public PPRCriteriaFilter(com.quavanex.catjsystem.catjsyxmlapp.ICATXml parent) : base(parent)
		{
		}
		
		/// <param name="attributeName">the attribute name
		/// </param>
		/// <param name="operand">the operand
		/// </param>
		public PPRCriteriaFilter(System.String attributeName, System.String operand):base()
		{
			_attributeName = attributeName;
			_operand = operand;
		}
		
		/// <returns> the attribute name
		/// 
		/// </returns>
		virtual public System.String getAttributeName()
		{
			return _attributeName;
		}
		
		/// <returns> the operand
		/// 
		/// </returns>
		virtual public System.String getOperand()
		{
			return _operand;
		}
		
		/// <param name="attributeName">the new attribute name
		/// 
		/// </param>
		virtual public void  setAttributeName(System.String attributeName)
		{
			_attributeName = attributeName;
		}
		
		/// <param name="operand">the new operand
		/// 
		/// </param>
		virtual public void  setOperand(System.String operand)
		{
			_operand = operand;
		}
		
		/// <returns> the Comparator of the Filter list.
		/// 
		/// </returns>
		public static CATIComparator getFilterComparator()
		{
			// A new comparator, with its own collator, is created on every call.
			return new PPRCriteriaFilterComparator();
		}
		
		//-----------------------------------------------------------------------
		// Xml methodes
		//-----------------------------------------------------------------------
        public static new void contributeToXmlApplication(com.quavanex.catjsystem.catjsyxmlapp.CATXmlElement element)
		{
            com.quavanex.PPRNBbase.utils.PPRXmlBase.contributeToXmlApplication(element);
            // The XML attribute names here must match the names readCriteriaFilter reads back, or
            // saved filters reload with empty fields.
            element.addAttribute("AttributeName", "getAttributeName", "setAttributeName", true);
            element.addAttribute("Operand", "getOperand", "setOperand", true);
		}
		
		public override System.Object getObject()
		{
			
			return this;
		}
		
		//--------------------------------------------------------------------
		// Standard method
		public override System.String ToString()
		{
			System.Text.StringBuilder toReturn = new System.Text.StringBuilder("(");
			// This text is for display only; " like " does not reflect the operator of any
			// condition.
			toReturn.Append("" + _attributeName + " like " + _operand);
			toReturn.Append(")");
			return toReturn.ToString();
		}  
		
		public static PPRCriteriaFilter readCriteriaFilter(com.quavanex.catjsystem.CATXMLNode datas)
		{
			// Missing attributes become empty strings, not null, so a filter read from XML never
			// holds null fields.
			System.String attrName = datas.getAttr("AttributeName", "");
			System.String operand = datas.getAttr("Operand", "");
			return new PPRCriteriaFilter(attrName, operand);
		}
	}
}
