using System;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNBbase.utils
{
	/// <summary> The <code>PPRXmlBaseElement</code> implements the CATIXml
	/// and should form the base of the PPR Products
	/// element XML exportable classes.
	/// </summary>
	public class PPRXmlBaseElement : ICATXml
	{
		/// <summary> Field _value
		/// </summary>
		public System.String _value;
		
		/// <summary> Constructor PPRXmlBaseElement
		/// </summary>
		/// <param name="parent">The ICATXml
		/// </param>
		public PPRXmlBaseElement(ICATXml parent):this()
		{
		}
		
		/// <summary> Constructor PPRXmlBaseElement
		/// </summary>
		public PPRXmlBaseElement()
		{
			// Starts as "" so getValue never returns null until setValue(null) is called.
			_value = "";
		}
		
		/// <summary> this is the method to dump the relevent attributes of this
		/// element
		/// </summary>
		/// <param name="element">the ICATXmlElement
		/// </param>
		public static void  contributeToXmlApplication(CATXmlElement element)
		{
			// Passes the field name "_value", not its contents, to the XML element.
			element.setValue("_value");
		}
		
		/// <summary> Method addChild
		/// </summary>
		/// <param name="child">
		/// </param>
		public virtual void addChild(ICATXml child)
		{
		}
		
		/// <summary> Method getChildren
		/// </summary>
		public virtual java.util.Enumeration getChildren()
		{
			// This element never has children, and addChild ignores what it is given.
			return null;
		}
		
		/// <summary> Method getValue
		/// </summary>
		public virtual System.String getValue()
		{
			return _value;
		}
		
		/// <summary> Method setValue
		/// </summary>
		/// <param name="value">
		/// </param>
		public virtual void  setValue(System.String value)
		{
			_value = value;
		}
	}
}
