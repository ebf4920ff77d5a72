/*
 * Wraps a Microsoft.Uddi.Authentication.AuthToken as a read-only IAuthToken and hands back its
 * AuthInfo and Operator strings with no conversion.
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
	[JavaFlags(32)]
	[JavaInterfaces("1;com/quavanex/uddiitf/IAuthToken;")]
	public class AuthTokenAdaptor: com.quavanex.uddiitf.IAuthToken
	{
		
		/// <summary>
		/// This field is public, so replacing it after construction points both getters at the new
		/// token.
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Authentication.AuthToken _authToken;
		
		[JavaFlags(0)]
		public AuthTokenAdaptor(Microsoft.Uddi.Authentication.AuthToken authToken)
		{
			_authToken = authToken;
		}
		
		public virtual System.String getAuthInfoString()
		{
			// Returns the AuthInfo property under the interface's getAuthInfoString name. Nothing
			// is cached, so each call reads the token again.
			return (System.String) _authToken.AuthInfo;
		}
		
		public virtual System.String getOperator()
		{
			return (System.String) _authToken.Operator;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			// The copy is shallow and shares _authToken with the original.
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
