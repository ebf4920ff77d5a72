/*
 * Implements IWsClientTransport with two nested adapters for the catjsyhttp serialization
 * interfaces. Sender turns a request Envelope into bytes on an output stream by handing it to a
 * new SoapBuilder. Receiver keeps a response Envelope and an InterfaceDescriptor given at
 * construction. Each adapter is bound to one envelope when it is created and has no setter, so a
 * different envelope needs a new adapter.
 */
using com.quavanex.catjsystem.catjsyhttp;
using java.lang;
using java.io;
using java.util;
using java.net;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitools.model;
using com.quavanex.catjwsinfra.transport.soap;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.transport.soap
{
	[JavaInterfaces("1;com/quavanex/catjwsinfra/IWsClientTransport;")]
	public partial class IWsClientTransportDsSoapImpl : IWsClientTransport
	{
		public IWsClientTransportDsSoapImpl()
		{
		}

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

		[JavaInterfaces("1;com/quavanex/catjsystem/catjsyhttp/ISerializable;")]
		[JavaFlags(42)]
		private class Sender : com.quavanex.catjsystem.catjsyhttp.ISerializable
		{
			public Sender(com.quavanex.catjwsinfra.transport.soap.Envelope iRequest)
			{
				this._request = iRequest;
			}

			[JavaThrownExceptions("1;com/quavanex/catjsystem/catjsyhttp/TransportException;")]
			public virtual void serialize(java.io.OutputStream stream)
			{
				// A new SoapBuilder is made on each call, so no builder state is shared between
				// serializations; the method declares TransportException for failures while
				// writing.
				SoapBuilder b = new SoapBuilder();
				b.serialize(_request, stream);
			}

			/// <summary>
			/// Set once by the constructor and read on every serialize call, so one Sender can
			/// write the same envelope more than once.
			/// </summary>
			private com.quavanex.catjwsinfra.transport.soap.Envelope _request;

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

		[JavaFlags(42)]
		[JavaInterfaces("1;com/quavanex/catjsystem/catjsyhttp/IDeserializable;")]
		private partial class Receiver : com.quavanex.catjsystem.catjsyhttp.IDeserializable
		{
			/// <summary>
			/// Stores references to both arguments without copying or checking them, so null is
			/// accepted here.
			/// </summary>
			public Receiver(com.quavanex.catjwsinfra.transport.soap.Envelope iResponse, InterfaceDescriptor iDescriptor)
			{
				this._response = iResponse;
				this._descriptor = iDescriptor;
			}

			private com.quavanex.catjwsinfra.transport.soap.Envelope _response;

			private InterfaceDescriptor _descriptor;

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
}
