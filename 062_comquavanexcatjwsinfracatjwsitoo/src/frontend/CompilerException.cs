/*
 * Serves as an abstract base for compiler errors that may carry a cause Throwable, kept in _cause
 * and folded into the text and stack trace output. Every constructor funnels into the (message,
 * cause) one, so _cause is set only there and stays null when no cause is given.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend
{
	public abstract class CompilerException : global::java.lang.Exception
	{
		[JavaFlags(0)]
		public global::java.lang.Throwable _cause;


		public CompilerException() : this("", (global::java.lang.Throwable)null)
		{
		}

		public CompilerException(string message) : this(message, (global::java.lang.Throwable)null)
		{
		}

		public CompilerException(string message, global::java.lang.Throwable cause) : base(message)
		{
			this._cause = cause;
		}

		public override string ToString()
		{
			if (this._cause != null) {
				// With a cause, the text becomes the base text + "\ncause:\n" + the cause's string
				// form; without one it is the base text alone.
				return new global::java.lang.StringBuffer().append(new global::java.lang.StringBuffer().append(base.ToString()).append("\ncause:\n").ToString()).append(_cause).ToString();
			}
			return base.ToString();
		}

		public override void printStackTrace()
		{
			if (this._cause != null) {
				// The cause's trace is printed before this exception's own trace; the PrintStream
				// and PrintWriter overloads below keep the same order.
				this._cause.printStackTrace();
			}
			base.printStackTrace();
		}

		public override void printStackTrace(global::java.io.PrintStream s)
		{
			if (this._cause != null) {
				this._cause.printStackTrace(s);
			}
			base.printStackTrace(s);
		}

		public override void printStackTrace(global::java.io.PrintWriter w)
		{
			if (this._cause != null) {
				this._cause.printStackTrace(w);
			}
			base.printStackTrace(w);
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public override object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
