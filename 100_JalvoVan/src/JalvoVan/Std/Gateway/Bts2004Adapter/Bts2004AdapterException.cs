/*
 * Exception type for the adapter. The transmit batch throws it with UnhandledTransmitError. It
 * provides the usual constructor set, including the serialization constructor for the Serializable
 * attribute.
 */
using System;
using System.Runtime.Serialization;

namespace JalvoVan.Std.Gateway.Bts2004Adapter
{
	[Serializable]
	public class Bts2004AdapterException : ApplicationException
	{
		public const string UnhandledTransmitError = "The TelvoTo BTS2004 Adapter encounted an error transmitting a batch of messages.";

		public Bts2004AdapterException()
		{
		}

		public Bts2004AdapterException(string msg) : base(msg)
		{
		}

		public Bts2004AdapterException(Exception inner) : base(string.Empty, inner)
		{
		}

		public Bts2004AdapterException(string msg, Exception e) : base(msg, e)
		{
		}

		protected Bts2004AdapterException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
