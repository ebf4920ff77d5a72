/*
 * Checked exception that the request and persistency code raise when a remote call fails. Callers
 * turn it into WEC or translate exceptions.
 */
using System;
namespace com.quavanex.enovwebjalvovanservlet
{
	
	public class ENOVWebJalvoVanException:java.lang.Exception
	{
		public ENOVWebJalvoVanException(System.String message):base(message)
		{
		}
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
