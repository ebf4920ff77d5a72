using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class Name of a business related element(List, Service, BusinessEntity).<BR>
	/// The name value can be set with the setText method.<BR>
	/// The language can be set with the setLang methode.<BR>
	/// The language are in ISO codes.
	/// 
	/// </summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IName;"), JavaFlags(32)]
	public class NameAdaptor:com.quavanex.uddiitf.IName
	{
		
		/// <summary>
		/// Must not be null, since every accessor dereferences it.
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Api.Name _name;
		
		/// <summary> Creates a new NameAdaptor.</summary>
		[JavaFlags(0)]
		public NameAdaptor(Microsoft.Uddi.Api.Name name)
		{
			// Kept by reference. setText and setLang change this Name in place, including a Name
			// already held by a service or business entity.
			_name = name;
		}
		
		/// <summary> Gets the value of the name.</summary>
		/// <returns> String containing the name value.
		/// </returns>
		virtual public System.String getText()
		{
			return _name.Text;
		}
		
		/// <summary> Sets the value of the name.</summary>
		/// <param name="text">String containing the value.
		/// </param>
		virtual public void  setText(System.String text)
		{
			_name.Text = text;
		}
		
		/// <summary> Gets the language of the name.</summary>
		/// <returns> String containing the language code.
		/// </returns>
		virtual public System.String getLang()
		{
			return _name.IsoLanguageCode;
		}
		
		/// <summary> Sets the text language.</summary>
		/// <param name="lang">String containing the language code.
		/// </param>
		virtual public void  setLang(System.String lang)
		{
			_name.IsoLanguageCode = lang;
		}
		
		/// <summary>
		/// Shallow copy: both copies wrap one Name, so a setter on either changes both.
		/// </summary>
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		virtual public System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public  override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
