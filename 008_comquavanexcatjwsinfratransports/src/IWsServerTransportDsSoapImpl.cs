/*
 * Implements IWsServerTransport and obtains, once per type load, a shared trace channel named
 * after the class.
 */
using com.quavanex.catjsystem;
using java.lang;
using java.lang.reflect;
using java.io;
using java.util;
using com.quavanex.catjwsinfra;
using com.quavanex.catjwsinfra.catjwsitools.model;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.transport.soap
{
	[JavaInterfaces("1;com/quavanex/catjwsinfra/IWsServerTransport;")]
	public partial class IWsServerTransportDsSoapImpl : IWsServerTransport
	{
		/// <summary>
		/// Shared by all instances of the class.
		/// </summary>
		private static com.quavanex.catjsystem.CATTrace _trace;

		private static Class _environmentClr;

		private static Method _getErrorInfo;

		/// <summary>
		/// Called only from the static constructor, which runs before the type is first used, so
		/// _trace is set before any instance exists.
		/// </summary>
		private static void InitializeClass()
		{
			_trace = com.quavanex.catjsystem.CATTrace.getTrace("CATJWSISoap.IWsServerTransportDsSoapImpl");
		}

		static IWsServerTransportDsSoapImpl()
		{
			InitializeClass();
		}

		public IWsServerTransportDsSoapImpl()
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
	}
}
