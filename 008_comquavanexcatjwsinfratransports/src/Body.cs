/*
 * Holds a SOAP body as a list of entries, which starts empty when the object is built.
 */
using java.util;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.transport.soap
{
	public class Body
	{
		public Body()
		{
			_entries = new java.util.ArrayList();
		}

		public virtual java.util.List getEntries()
		{
			// Returns the live list itself, so callers fill the body by adding to it.
			return _entries;
		}

		private java.util.List _entries;

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
