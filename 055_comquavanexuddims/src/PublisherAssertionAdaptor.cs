using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class PublisherAssertion.
	/// 
	/// </summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IPublisherAssertion;"), JavaFlags(32)]
	public class PublisherAssertionAdaptor:com.quavanex.uddiitf.IPublisherAssertion
	{
		/// <summary> PublisherAssertion.
		/// 
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Business.PublisherAssertion _assertion;
		
		/// <summary> Initializes a new class instance with a specified 
		/// PublisherAssertion.
		/// 
		/// Creates a new PublisherAssertionAdaptor.
		/// </summary>
		[JavaFlags(0)]
		public PublisherAssertionAdaptor(Microsoft.Uddi.Business.PublisherAssertion assertion)
		{
			// Kept by reference and must not be null. Every setter writes into this
			// PublisherAssertion.
			_assertion = assertion;
		}
		
		/// <summary> Get the FromKey.
		/// 
		/// </summary>
		/// <returns>     The FromKey
		/// </returns>
		virtual public System.String getFromKey()
		{
			return _assertion.FromKey;
		}
		
		
		/// <summary> Set the FromKey to the specified valid UUID.
		/// 
		/// </summary>
		/// <param name="fromKey"> valid UUID
		/// </param>
		virtual public void  setFromKey(System.String fromKey)
		{
			_assertion.FromKey = fromKey;
		}
		
		/// <summary> Get the ToKey.
		/// 
		/// </summary>
		/// <returns>     The ToKey.
		/// </returns>
		virtual public System.String getToKey()
		{
			return _assertion.ToKey;
		}
		
		
		/// <summary> Set the ToKey to the specified valid UUID.
		/// 
		/// </summary>
		/// <param name="toKey"> valid UUID
		/// </param>
		virtual public void  setToKey(System.String toKey)
		{
			_assertion.ToKey = toKey;
		}
		
		/// <summary> Get the keyedReference.
		/// 
		/// </summary>
		/// <returns>     The KeyedReference.
		/// </returns>
		virtual public com.quavanex.uddiitf.IKeyedReference getKeyedReference()
		{
			// Every call builds a new adaptor, so two calls are not the same object. Both still
			// wrap the assertion's own KeyedReference, so their setters change the assertion.
			return new KeyedReferenceAdaptor(_assertion.KeyedReference);
		}
		
		
		/// <summary> Set the Keyedreference to the specified Keyedreference.
		/// 
		/// </summary>
		/// <param name="keyedReference"> Keyedreference.
		/// </param>
		virtual public void  setKeyedReference(com.quavanex.uddiitf.IKeyedReference keyedReference)
		{
			// keyedReference must be a KeyedReferenceAdaptor, or the cast fails. Its wrapped
			// object is stored, not copied, so later edits through that adaptor reach this
			// assertion.
			_assertion.KeyedReference = ((KeyedReferenceAdaptor) keyedReference)._keyedReference;
		}
		
		/// <summary>
		/// Shallow copy: both copies share one PublisherAssertion.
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
