using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class for Descriptions.
	/// The description value can be set with  the setText method.
	/// The language can be set with the setLang method. 
	/// The languages are in ISO codes.
	/// </summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IDescription;")]
	public class DescriptionAdaptor:com.quavanex.uddiitf.IDescription
	{
		
		/// <summary>
		/// Must not be null: every getter and setter here dereferences it. Public so other code in
		/// this package can reach the UDDI object.
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Api.Description _description;
		
		/// <summary> Creates a new DescriptionAdaptor.</summary>
		[JavaFlags(0)]
		public DescriptionAdaptor(Microsoft.Uddi.Api.Description description)
		{
			// Kept by reference, not copied. setText and setLang write straight into this
			// Description, and changes made elsewhere show up here.
			_description = description;
		}
		
		/// <summary> Gets the description.</summary>
		/// <returns> String containing the description value.</returns>
		virtual public System.String getText()
		{
			return _description.Text;
		}
		
		/// <summary> Sets the description.</summary>
		/// <param name="text">The description value.
		/// </param>
		virtual public void  setText(System.String text)
		{
			_description.Text = text;
		}
		
		/// <summary> Gets the description langage.
		/// 
		/// </summary>
		/// <returns>The description langugage.
		/// </returns>
		virtual public System.String getLang()
		{
			return _description.IsoLanguageCode;
		}
		
		/// <summary> Sets the language for that description.</summary>
		/// <param name="lang">The language code to use. 
		/// </param>
		virtual public void  setLang(System.String lang)
		{
			_description.IsoLanguageCode = lang;
		}
		
		
		/// <summary>
		/// Shallow copy: the clone wraps the same Description, so a setter on either one changes
		/// both.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227076)]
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
