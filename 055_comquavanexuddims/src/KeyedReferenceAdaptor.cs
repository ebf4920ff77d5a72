using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class for keyedReference.<BR>
	/// A keyed reference is made up of the following attributes:<BR>
	/// &nbsp; - The TModelKey: mendatory, cannot be null<BR>
	/// &nbsp; - The KeyName: optional, can be null<BR>
	/// &nbsp; - The KeyValue: mendatory, cannot be null<BR>
	/// </summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IKeyedReference;"), JavaFlags(32)]
	public class KeyedReferenceAdaptor:com.quavanex.uddiitf.IKeyedReference
	{
		
		/// <summary>
		/// MsUddiFactory.createPublisherAssertion and PublisherAssertionAdaptor.setKeyedReference
		/// read this field directly to unwrap an IKeyedReference. It must stay public and keep this
		/// name.
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Api.KeyedReference _keyedReference;
		
		/// <summary> Creates a new KeyedReferenceAdaptor.</summary>
		[JavaFlags(0)]
		public KeyedReferenceAdaptor(Microsoft.Uddi.Api.KeyedReference keyedReference)
		{
			// Kept by reference. Once this object sits inside a PublisherAssertion, the setters
			// here change that assertion too.
			_keyedReference = keyedReference;
		}
		
		/// <summary> Gets the TModel key.</summary>
		/// <returns> string containing the TModel key.
		/// </returns>
		/// <seealso cref="ITModel">
		/// </seealso>
		virtual public System.String getTModelKey()
		{
			return _keyedReference.TModelKey;
		}
		
		/// <summary> Sets the TModel key (valid TModel key).</summary>
		/// <param name="tModelKey">String the key.
		/// </param>
		/// <seealso cref="ITModel">
		/// </seealso>
		virtual public void  setTModelKey(System.String tModelKey)
		{
			// Mandatory under the class rules, so set it before the reference is used.
			_keyedReference.TModelKey = tModelKey;
		}
		
		
		/// <summary> Gets the key name.</summary>
		/// <returns> string containing the key name.
		/// </returns>
		virtual public System.String getKeyName()
		{
			return _keyedReference.KeyName;
		}
		
		
		/// <summary> Sets the key name.</summary>
		/// <param name="keyName">String.
		/// </param>
		virtual public void  setKeyName(System.String keyName)
		{
			_keyedReference.KeyName = keyName;
		}
		
		
		/// <summary> Gets the key value.</summary>
		/// <returns> String compotaining the key value.
		/// </returns>
		virtual public System.String getKeyValue()
		{
			return _keyedReference.KeyValue;
		}
		
		
		/// <summary> Sets the key value.</summary>
		/// <param name="keyValue">String.
		/// </param>
		virtual public void  setKeyValue(System.String keyValue)
		{
			// Mandatory like the TModel key. Only the key name may stay null.
			_keyedReference.KeyValue = keyValue;
		}
		
		
		/// <summary>
		/// Shallow copy: both copies wrap one KeyedReference.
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
