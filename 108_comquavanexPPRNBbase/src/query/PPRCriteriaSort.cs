namespace com.quavanex.PPRNBbase.query
{
	using com.ms.vjsharp.cor;
	using com.quavanex.PPRNBbase.utils;
	using com.quavanex.catjsystem;
	
	/// <summary> A search sort defines sorting order for attribute.
	/// 
	/// </summary>
	public class PPRCriteriaSort : com.quavanex.PPRNBbase.utils.PPRXmlBase
	{
		// The search sorting attribute name.
		private System.String _attributeName = null;
		// Ascending or not order.
		private bool _ascending = true;
		
		/// <param name="parent">the catjsyxmlapp object wraps 
		/// </param>
		public PPRCriteriaSort(com.quavanex.catjsystem.catjsyxmlapp.ICATXml parent):base(parent)
		{
		}
		
		/// <param name="attributeName">the attribute name
		/// </param>
		/// <param name="ascending">is this an ascending sort or not
		/// </param>
		public PPRCriteriaSort(System.String attributeName, bool ascending):base()
		{
			_attributeName = attributeName;
			_ascending = ascending;
		}

		/// <returns> the attribute name
		/// 
		/// </returns>
		virtual public System.String getAttributeName()
		{
			return _attributeName;
		}
		
		/// <returns> true if the sort is an ascending sort
		/// 
		/// </returns>
		virtual public bool getAscending()
		{
			return _ascending;
		}
		
		/// <param name="attributeName">the new attribute name
		/// 
		/// </param>
		virtual public void  setAttributeName(System.String attributeName)
		{
			_attributeName = attributeName;
		}
		
		/// <param name="ascending">the new ascending value
		/// 
		/// </param>
		virtual public void  setAscending(bool ascending)
		{
			_ascending = ascending;
		}
		
		//-----------------------------------------------------------------------
		// Xml methodes
		//-----------------------------------------------------------------------
        public static new void contributeToXmlApplication(com.quavanex.catjsystem.catjsyxmlapp.CATXmlElement element)
		{
            com.quavanex.PPRNBbase.utils.PPRXmlBase.contributeToXmlApplication(element);
            element.addAttribute("Attribute", "getAttributeName", "setAttributeName", true);
            // The field name "Attribute" used for saving is the one that readCriteriaSort reads.
            element.addAttribute("Ascending", "getAscending", "setAscending", true);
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
			toReturn.Append("" + _attributeName);
			toReturn.Append(" " + (_ascending ? "asc" : "desc"));
			toReturn.Append(")");
			return toReturn.ToString();
		}
		
		public static PPRCriteriaSort readCriteriaSort(com.quavanex.catjsystem.CATXMLNode datas)
		{
			System.String name = datas.getAttr("Attribute", datas.getAttr("AttributeName", ""));
			// Boolean parsing treats any text other than "true" (case-insensitive) as false; a
			// missing attribute defaults to ascending.
			bool asc = (new java.lang.Boolean(datas.getAttr("Ascending", "true"))).booleanValue();
			return new PPRCriteriaSort(name, asc);
		}
	}
}
