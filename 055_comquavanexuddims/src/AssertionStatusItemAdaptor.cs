/*
 * Presents a Microsoft.Uddi.Business.AssertionStatusItem as a read-only IAssertionStatusItem. The
 * two keys are returned as they are. On every call, the matching Converter method turns the keyed
 * reference, the owned keys and the completion status into interface objects.
 */
namespace com.quavanex.uddims
{
	using Session = com.ms.vjsharp.cor.Session;
	using com.ms.vjsharp.cor;
	using com.ms.win32;
	using ole32 = com.ms.win32.ole32;
	using Cardinal = com.ms.vjsharp.cor.Cardinal;
	using Reference = com.ms.vjsharp.cor.Reference;
	using JavaObject = com.ms.vjsharp.lang.JavaObject;
	using TypeImpl = com.ms.vjsharp.lang.TypeImpl;
    /*
    UDDIMsImpl exposes the MS implementation
    */
	[JavaInterfaces("1;com/quavanex/uddiitf/IAssertionStatusItem;")]
	public class AssertionStatusItemAdaptor: com.quavanex.uddiitf.IAssertionStatusItem
	{
		
		/// <summary>
		/// Every getter reads through this field. The constructor does not check its argument, so a
		/// null item makes each getter throw NullReferenceException.
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Business.AssertionStatusItem _item;
		
		[JavaFlags(0)]
		public AssertionStatusItemAdaptor(Microsoft.Uddi.Business.AssertionStatusItem item)
		{
			_item = item;
		}
		
		public virtual System.String getFromKey()
		{
			return (System.String) _item.FromKey;
		}
		
		public virtual System.String getToKey()
		{
			return (System.String) _item.ToKey;
		}
		
		public virtual com.quavanex.uddiitf.IKeyedReference getKeyReference()
		{
			return (com.quavanex.uddiitf.IKeyedReference) Converter.fromKeyedReference(_item.KeyedReference);
		}
		
		public virtual com.quavanex.uddiitf.IKeysOwned getKeysOwned()
		{
			return (com.quavanex.uddiitf.IKeysOwned) Converter.fromKeysOwned(_item.KeysOwned);
		}
		
		public virtual com.quavanex.uddiitf.ICompletionStatus getCompletionStatus()
		{
			return (com.quavanex.uddiitf.ICompletionStatus) Converter.fromCompletionStatus(_item.CompletionStatus);
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			// The value from ObjectImpl.clone is dropped. The copy returned comes from
			// base.MemberwiseClone, which is a shallow copy that still points at the same _item.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
