/*
 * Wraps a Microsoft.Uddi.Api.CompletionStatusType as an ICompletionStatus and turns it into text
 * and back through Converter.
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
	[JavaInterfaces("1;com/quavanex/uddiitf/ICompletionStatus;")]
	public class CompletionStatusAdaptor: com.quavanex.uddiitf.ICompletionStatus
	{
		
		/// <summary>
		/// The adaptor's own field for the status. setText reassigns this field, so unlike the
		/// setters of the other adaptors it writes into no object the status was read from.
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Api.CompletionStatusType _status;
		
		[JavaFlags(0)]
		public CompletionStatusAdaptor(Microsoft.Uddi.Api.CompletionStatusType status)
		{
			_status = status;
		}
		
		public virtual System.String getText()
		{
			// Converter.fromCompletionStatusType gives the text form of whatever status is held
			// now, including one stored by setText.
			return (System.String) Converter.fromCompletionStatusType(_status);
		}
		
		public virtual void setText(System.String text)
		{
			_status = (Microsoft.Uddi.Api.CompletionStatusType) Converter.toCompletionStatusType(text);
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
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
