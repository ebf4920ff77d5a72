/*
 * Exposes a Microsoft.Uddi.AssertionStatusReport as an IAssertionStatusReport with read access
 * only. The operator string is passed straight through, and Converter.fromAssertionStatusItems
 * turns the item array into a java.util.Vector.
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
	[JavaInterfaces("1;com/quavanex/uddiitf/IAssertionStatusReport;")]
	public class AssertionStatusReportAdaptor: com.quavanex.uddiitf.IAssertionStatusReport
	{
		
		[JavaFlags(0)]
		public Microsoft.Uddi.AssertionStatusReport _report;
		
		[JavaFlags(0)]
		public AssertionStatusReportAdaptor(Microsoft.Uddi.AssertionStatusReport report)
		{
			_report = report;
		}
		
		public virtual System.String getOperator()
		{
			return (System.String) _report.Operator;
		}
		
		public virtual java.util.Vector getAssertionStatusItems()
		{
			// Converter runs on each call with the report's current array, and this class has no
			// setter to store a changed list.
			return (java.util.Vector) Converter.fromAssertionStatusItems(_report.AssertionStatusItems);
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
			// The text comes from ObjectImpl.jloToString, not from the wrapped report's own
			// ToString.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
