/*
 * Pairs a method description with the argument values for one invocation; both are set once in the
 * constructor and then read back through getters.
 */
using java.util;
using com.quavanex.catjwsinfra.catjwsitools.model;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.transport.soap
{
	public class Call
	{
		public Call(IMethod iMethod, object[] iParams)
		{
			this._method = iMethod;
			// The array reference is stored as passed, so later changes by the caller to its
			// elements show through getParams.
			this._params = iParams;
		}

		public virtual IMethod getMethod()
		{
			return _method;
		}

		public virtual object[] getParams()
		{
			return _params;
		}

		private IMethod _method;

		private object[] _params;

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
