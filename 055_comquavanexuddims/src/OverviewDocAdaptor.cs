using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class OverviewDoc.
	/// 
	/// </summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IOverviewDoc;")]
	public class OverviewDocAdaptor:com.quavanex.uddiitf.IOverviewDoc
	{
		
		/// <summary>
		/// Must not be null, since every accessor dereferences it.
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.ServiceType.OverviewDoc _document;
		
		/// <summary> Creates a new OverviewDocAdaptor.</summary>
		[JavaFlags(0)]
		public OverviewDocAdaptor(Microsoft.Uddi.ServiceType.OverviewDoc document)
		{
			// Kept by reference. The setters write directly into this OverviewDoc, including one
			// already attached to an InstanceDetail.
			_document = document;
		}
		
		/// <summary> Get the URL of the document.
		/// <BR>
		/// 
		/// 
		/// </summary>
		/// <returns>     The Document URL
		/// 
		/// </returns>
		virtual public System.String getOverviewURL()
		{
			return _document.OverviewURL;
		}
		
		/// <summary> Set the URL for this document. 
		/// 
		/// </summary>
		/// <param name="overviewURL">The document URL
		/// </param>
		virtual public void  setOverviewURL(System.String overviewURL)
		{
			_document.OverviewURL = overviewURL;
		}
		
		/// <summary> Get the detailed description of the document.
		/// 
		/// </summary>
		/// <returns> Vector     The description of the document
		/// 
		/// </returns>
		virtual public java.util.Vector getDescriptions()
		{
			// Converter runs on every call. To change the descriptions, build a Vector and pass it
			// to setDescriptions.
			return Converter.fromDescriptions(_document.Descriptions);
		}
		
		/// <summary> Set the detailed description of the document.
		/// 
		/// </summary>
		/// <param name="descriptions">     The description of the document
		/// </param>
		virtual public void  setDescriptions(java.util.Vector descriptions)
		{
			// Replaces the whole Descriptions collection with the converted Vector.
			_document.Descriptions = Converter.toDescriptions(descriptions);
		}
		
		/// <summary>
		/// Shallow copy: both copies share one OverviewDoc.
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
