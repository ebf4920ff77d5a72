using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class KeysOwned.
	/// 
	/// </summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IKeysOwned;")]
	public class KeysOwnedAdaptor:com.quavanex.uddiitf.IKeysOwned
	{
		/// <summary> KeysOwned.
		/// 
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Business.KeysOwned _keysOwned;
		
		/// <summary> Creates a new KeysOwnedAdaptor.</summary>
		[JavaFlags(0)]
		public KeysOwnedAdaptor(Microsoft.Uddi.Business.KeysOwned keysOwned)
		{
			// Read-only view with no setters, so both keys come only from the wrapped KeysOwned.
			// Must not be null.
			_keysOwned = keysOwned;
		}
		
		/// <summary> Get the entity who ownes the publisher assertion and will accept it.
		/// 
		/// </summary>
		/// <returns> string containing the business key.
		/// 
		/// </returns>
		virtual public System.String getFromKey()
		{
			return _keysOwned.FromKey;
		}
		
		
		/// <summary> Get the entity that was not the assertion creator.
		/// 
		/// </summary>
		/// <returns> string containing the business key.
		/// 
		/// </returns>
		virtual public System.String getToKey()
		{
			return _keysOwned.ToKey;
		}
		
		
		/// <summary>
		/// Shallow copy: both copies share the wrapped KeysOwned.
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
