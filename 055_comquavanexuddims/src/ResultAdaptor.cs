using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class Result.</summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IResult;"), JavaFlags(32)]
	public class ResultAdaptor:com.quavanex.uddiitf.IResult
	{
		
		[JavaFlags(0)]
		public Microsoft.Uddi.Api.Result _result;
		
		/// <summary> Creates a new ResultAdaptor.</summary>
		[JavaFlags(0)]
		public ResultAdaptor(Microsoft.Uddi.Api.Result result)
		{
			// Read-only view. Must not be null, since every getter dereferences it.
			_result = result;
		}
		
		/// <summary> Gets the descripion of the error.</summary>
		/// <returns> string containing the error information.
		/// </returns>
		virtual public System.String getErrInfo()
		{
			Microsoft.Uddi.Api.ErrInfo errInfo = _result.ErrInfo;
			// ErrInfo may be absent, and the result is then null rather than an exception.
			return (errInfo == null)?null:errInfo.Text;
		}
		
		
		/// <summary> Gets the error code.</summary>
		/// <returns> String containing the error code.
		/// </returns>
		virtual public System.String getErrCode()
		{
			Microsoft.Uddi.Api.ErrInfo errInfo = _result.ErrInfo;
			// Same null rule as getErrInfo: no ErrInfo means a null error code.
			return (errInfo == null)?null:errInfo.ErrCode;
		}
		
		/// <summary> Gets the error number.</summary>
		/// <returns> string containing the error number.
		/// </returns>
		virtual public System.String getErrNo()
		{
			// Example: Errno 10160 is returned as the string "10160".
			return (System.Convert.ToString((System.Int32) _result.Errno));
		}
		
		/// <summary> Gets the key type.</summary>
		/// <returns> string containing the key type.
		/// </returns>
		virtual public System.String getKeyType()
		{
			// The UDDI key type is mapped to a string by Converter.fromKeyType.
			return Converter.fromKeyType(_result.KeyType);
		}
		
		
		[JavaFlags(4227076), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
