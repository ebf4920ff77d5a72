using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class Disposition Report.</summary>
	[JavaFlags(32), JavaInterfaces("1;com/quavanex/uddiitf/IDispositionReport;")]
	public class DispositionReportAdaptor:com.quavanex.uddiitf.IDispositionReport
	{
		/// <summary> Disposition Report.</summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.DispositionReport _report;
		
		/// <summary> Creates a new DispositionReportAdaptor.</summary>
		[JavaFlags(0)]
		public DispositionReportAdaptor(Microsoft.Uddi.DispositionReport report)
		{
			// Kept by reference. This adaptor has no setters, so it only ever reads the report.
			_report = report;
		}
		
		/// <summary> Gets the generic attribute.</summary>
		/// <returns> string containing the generic attribute value
		/// </returns>
		virtual public System.String getGeneric()
		{
			return _report.Generic;
		}
		
		/// <summary> Gets the operator attribute.</summary>
		/// <returns> string containing the operator name.
		/// </returns>
		virtual public System.String getOperator()
		{
			return _report.Operator;
		}
		
		/// <summary> Gets all the result in the PublisherAssertion.
		/// 
		/// </summary>
		/// <returns> Vector containing the list of Result in the PublisherAssertion.
		/// 
		/// </returns>
		/// <seealso cref="com.quavanex.uddiitf.IResult">
		/// </seealso>
		virtual public java.util.Vector getResults()
		{
			// Converter.fromResults runs on every call and nothing is cached here. The elements
			// are IResult wrappers, not PublisherAssertions.
			return Converter.fromResults(_report.Results);
		}
		
		/// <summary>
		/// Shallow copy: both copies share the same report.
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
