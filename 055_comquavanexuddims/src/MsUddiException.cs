using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> This exception is throwed by each method of the implementation of the UddiProxy interface.
	/// 
	/// UDDI exceptions are defined in the UDDI specification. <BR>They indicate error code and information to the issue that occured during
	/// the treatment of an http request.<BR>
	/// This class contains all the UDDI exception description :
	/// 
	/// 
	/// <UL>
	/// MsUddiException
	/// 
	/// <UL>
	/// <LI> DispositionReport (list of Result)
	/// <UL>
	/// <LI>  Result (keyType + ErrInfo + errno)
	/// <UL>
	/// 
	/// <LI>KeyType
	/// 
	/// <UL>
	/// <LI> authorizedName
	/// <LI> businessKey
	/// <LI> serviceKey
	/// <LI> bindingKey
	/// <LI> tModelKey
	/// </UL>
	/// </LI>
	/// 
	/// 
	/// <LI>ErrInfo
	/// <UL>
	/// <LI> errCode
	/// <LI>  text
	/// <UL>
	/// </LI>
	/// 
	/// <LI>Errno
	/// <UL>
	/// <LI> 10100: UDDI_E_USER_MUST_CHANGE
	/// <LI> 10110: UDDI_E_ACCOUNT_LIMIT_EXCEEDED
	/// <LI> 10120: UDDI_E_INACTIVE
	/// <LI> 10130: UDDI_E_PUBLISHER_CANCELLED
	/// <LI> 10140: UDDI_E_AUTH_TOKEN_EXPIRED
	/// <LI> 10150: UDDI_E_AUTH_TOKEN_REQUIRED
	/// <LI> 10160: UDDI_E_USER_MISMATCH
	/// <LI> 10200: UDDI_E_INVALID_KEY_PASSED
	/// <LI> 10210: UDDI_E_KEY_RETIRED
	/// <LI> 10220: UDDI_E_UNKNOWN_USER
	/// <LI> 10310: UDDI_E_PAYLOAD_ERROR
	/// <LI> 10320: UDDI_E_BUSY
	/// <LI> 10330: UDDI_E_UNRECOGNIZED_VERSION
	/// <LI> 10340: UDDI_E_UNSUPPORTED
	/// <LI> 10500: UDDI_E_UNVALIDATABLE
	/// </UL>
	/// </LI>
	/// </UL>
	/// 
	/// </LI>
	/// </UL>
	/// </UL>
	/// 
	/// <B> Example of MsUddiException treatment :</B><BR>
	/// 
	/// MsUddiException should be catched and manipulated using an original type. The use of the principle can be demonstrated
	/// with the example below :
	/// <OL>
	/// <LI> Bigining of the example, Discovery URL is set and the save_business method is used to save the business entity :
	/// <BR><CODE>
	/// char*           busEnt = "<business_entity/>";<BR>
	/// char*           businessEntityKey = NULL;<br>
	/// &nbsp;char*           authInfo = "AuthTokenTest";<BR>
	/// char*           discoUrl = "http://localhost:3003/voteam/services/BusEnt/rdependency.bas";<BR>
	/// <BR>
	/// em_set_discovery_url (hDLL, 0, "http://discovery.example/DataSet/data.disco","discoveryURL");<BR>
	/// int return_value = em_save_business(hDLL, businessEntityKey, authInfo, discoUrl, busEnt);<BR>
	/// </CODE><BR>
	/// 
	/// 
	/// <BR>
	/// <LI> A DispositionReport contains a list of result. Each result contains a keyType, an Error information and an error number:
	/// <BR><CODE>DispositionReport.Result[0].KeyType =  Result.AUTHORIZED_NAME (null)<BR>
	/// DispositionReport.Result[0].ErrInfo.ErrCode =  "E_authTokenRequired"<BR>
	/// DispositionReport.Result[0].ErrInfo.Text =  "Authentication Token required"<BR>
	/// DispositionReport.Result[0].date1 =  null<BR>
	/// DispositionReport.Result[0].Errno =  10150</CODE>
	/// <BR> The errno is invalid. 
	/// <BR><BR>
	/// 
	/// <LI> Now we know that the exception comes from a AuthToken invalid, we need to know the real cause of the exception.
	/// In this case, the DispositionReport has been prepare and gives us more informations to the issue:
	/// <BR><CODE>DispositionReport.Result[1].KeyType =  Result.AUTHORIZED_NAME ("UserTest")<BR>
	/// DispositionReport.Result[1].ErrInfo.ErrCode =  "E_userMismatch":<BR>
	/// DispositionReport.Result[1].ErrInfo.Text =  "Publishing publisher does not match"<BR>
	/// DispositionReport.Result[1].date1 =  null<BR>
	/// DispositionReport.Result[1].Errno =  10160 	__= UDDI_E_USER_MISMATCH </CODE>
	/// <BR>
	/// The result[1] report exactly our problem of the result containing an autohorized name "UserTest".
	/// There is an issue with our AuthInfo, that is why we received the exception. Either the authInfo token
	/// does not exist or has boeen allocated for another user account.
	/// Being aware of the result[] container helps us to understand the initial cause of the issue.
	/// 
	/// <BR>Also, to help us to underdstand the cases of this exception, there is a constant in the Result class that corresponds to the Errno : 
	/// <BR><CODE>Result.UDDI_E_USER_MISMATCH = 10160</CODE>
	/// <BR><BR>
	/// 
	/// <LI> Exceptions are treated in a similar manner by the other methods of the UDDI API(Discovery & Publishing)
	/// 
	/// </OL>
	/// </summary>
	[JavaFlags(32)]
	public class MsUddiException:com.quavanex.uddiitf.UddiException
	{
		/// <summary>
		/// The underlying failure. getMessage and ToString read from it, so it must not be null.
		/// </summary>
		private System.Exception _exception;
		
		[JavaFlags(0)]
		public MsUddiException(System.Exception t)
		{
			// The base class is built with no message of its own. The wrapped exception reaches
			// callers through the getMessage and ToString overrides here.
			this._exception = t;
		}
		
		/// <summary> Print the stackTrace of the UddiException.</summary>
		override public void  printStackTrace()
		{
			base.printStackTrace();
		}
		
		/// <summary> Print the stackTrace of the UddiException in a PrintStream.</summary>
		override public void  printStackTrace(java.io.PrintStream s)
		{
			base.printStackTrace(s);
		}
		
		/// <summary> Get the message description of the UddiException.</summary>
		/// <returns> string containing the informations of the exception
		/// </returns>
		override public System.String getMessage()
		{
			// Returns the wrapped exception's Message unchanged, so callers see the text exactly
			// as the underlying exception raised it.
			return _exception.Message;
		}
		
		public  override System.String ToString()
		{
			// Example: a wrapped exception whose ToString gives "X" yields "MsUddiException [X]".
			// In .NET, the wrapped ToString includes the exception's type name and message.
			return "MsUddiException [" + _exception.ToString() + "]";
		}
		
		/// <summary>
		/// Shallow copy: the clone refers to the same wrapped exception.
		/// </summary>
		[JavaFlags(4227076), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}
