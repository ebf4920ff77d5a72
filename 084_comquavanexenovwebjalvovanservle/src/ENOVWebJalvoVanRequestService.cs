/*
 * Holds the action name and parameters for one remote call. Callers create one instance per
 * operation, set its parameters, call request and then read the reply lines.
 */
using System;
namespace com.quavanex.enovwebjalvovanservlet
{
	public partial class ENOVWebJalvoVanRequestService
	{
		
		
		private java.util.Hashtable requestParams;
		private System.String action;
		private java.io.BufferedReader response;
		
		public ENOVWebJalvoVanRequestService(System.String action)
		{
			requestParams = new java.util.Hashtable();
			this.action = action;
		}
		
		public virtual void  setRequestParam(System.String iKey, System.String iValue)
		{
			// Hashtable put replaces any earlier value stored under the same key, and it throws on
			// a null key or value.
			requestParams.put(iKey, iValue);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/enovwebjalvovanservlet/ENOVWebJalvoVanException;")]
		public virtual int  request()
		{
			// Sends the request with no payload by passing null to the overload that takes one.
			return request(null);
		}
		
		
		
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
