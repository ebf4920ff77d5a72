/*
 * Carries a service exception together with a fault code string, both set by the two-argument
 * constructor; the no-argument constructor leaves both null.
 */
using java.util;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.transport.soap
{
	public class Fault
	{
		public Fault()
		{
		}

		public Fault(CATServiceException exception, string code) : base()
		{
			this._exception = exception;
			this._code = code;
		}

		public virtual CATServiceException getException()
		{
			return _exception;
		}

		public virtual string getCode()
		{
			return _code;
		}

		/// <summary>
		/// A membership test only: it neither reads nor changes this fault's own _code.
		/// </summary>
		public virtual bool isValidCode(string code)
		{
			return _codeValues.contains(code);
		}

		/// <summary>
		/// Shared by all instances; it holds the code strings that isValidCode accepts.
		/// </summary>
		private static java.util.Set _codeValues;

		private CATServiceException _exception;

		private string _code;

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
