/*
 * Models a SOAP envelope as a header and a body, both created in the constructor so the getters
 * never return null; callers build a message by adding to those parts' entry lists.
 */
using java.util;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.transport.soap
{
	public class Envelope
	{
		public Envelope()
		{
			_header = new com.quavanex.catjwsinfra.transport.soap.Header();
			_body = new com.quavanex.catjwsinfra.transport.soap.Body();
		}

		public virtual com.quavanex.catjwsinfra.transport.soap.Body getBody()
		{
			return _body;
		}

		public virtual com.quavanex.catjwsinfra.transport.soap.Header getHeader()
		{
			return _header;
		}

		/// <summary>
		/// No setters exist, so each envelope keeps the same header and body objects for its
		/// lifetime.
		/// </summary>
		private com.quavanex.catjwsinfra.transport.soap.Header _header;

		private com.quavanex.catjwsinfra.transport.soap.Body _body;

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
