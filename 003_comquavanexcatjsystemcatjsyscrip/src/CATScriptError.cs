/*
 * Reports a failure met while running a script, carrying a numeric return code, the line and
 * column, the text of the source line and, optionally, a wrapped Throwable. getLongMessage builds
 * a readable report from these parts, with a caret line from getCurCharArrow under the failing
 * column. The printStackTrace overloads print the wrapped exception's trace instead of this one's
 * whenever a wrapped exception is present.
 */
using System;
using com.quavanex.catjsystem.catjsyscriptengine;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjsystem.catjsyscriptengine {

	/// <summary> This class is used to report all exceptions encountered when running 
	/// a JavaScript program.<p>
	/// 
	/// Line and column information is included in the exception.
	/// 
	/// </summary>
	/// <pre>
	/// catchable exception
	/// gets getCode()
	/// gets getLine()
	/// gets getColumn()
	/// gets getScriptLine()
	/// 
	/// </pre>
	public class CATScriptError:java.lang.Exception {
		/// <summary>
		/// Wrapping constructor: the code is always set to RC_APPLICATION_ERROR, whatever the
		/// wrapped exception is.
		/// </summary>
		public CATScriptError(java.lang.Throwable exception, string message, int lineNb, int colNb, string curLine):base(message) {
			_ex = exception;
			_lineNb = lineNb;
			_colNb = colNb;
			_curLine = curLine;
			_code = RC_APPLICATION_ERROR;
		}
		
		/// <summary>
		/// Code-only constructor: _ex stays null, so getLongMessage leaves out the "Wrapping:" part
		/// and printStackTrace falls back to the base trace.
		/// </summary>
		public CATScriptError(int code, string message, int lineNb, int colNb, string curLine):base(message) {
			_code = code;
			_lineNb = lineNb;
			_colNb = colNb;
			_curLine = curLine;
		}
		
		public virtual java.lang.Throwable getWrappedException() {
			return _ex;
		}

		public virtual string getLongMessage() {
			if (_ex != null)
				return new java.lang.StringBuffer().append(getMessage()).append(" at line ").append(_lineNb).append(":\nWrapping: ").append(_ex.getMessage()).append("\n").append(_curLine).append("\n").append(getCurCharArrow()).ToString();
			else
				return new java.lang.StringBuffer().append(getMessage()).append(" at line ").append(_lineNb).append(":\n").append(_curLine).append("\n").append(getCurCharArrow()).ToString();
		}
		public override void  printStackTrace() {
			if (_ex != null)
				_ex.printStackTrace();
			else
				base.printStackTrace();
		}
		public override void  printStackTrace(java.io.PrintStream iStream) {
			if (_ex != null)
				_ex.printStackTrace(iStream);
			else
				base.printStackTrace(iStream);
		}
		public override void  printStackTrace(java.io.PrintWriter iWriter) {
			if (_ex != null)
				_ex.printStackTrace(iWriter);
			else
				base.printStackTrace(iWriter);
		}
		
		public virtual int getCode() {
			return _code;
		}

		public virtual int getLine() {
			return _lineNb;
		}

		public virtual int getColumn() {
			return _colNb;
		}

		public virtual string getScriptLine() {
			return _curLine;
		}

		/// <summary>
		/// A column of 4 gives three spaces then '^', which puts the caret under the fourth
		/// character. A column of 0 or 1 gives just '^'.
		/// </summary>
		public virtual string getCurCharArrow() {
			java.lang.StringBuffer buf = new java.lang.StringBuffer();
			
			// 1 based
			for (int i = 0; i < _colNb - 1; i++)
				buf.append(' ');
			buf.append('^');
			
			return buf.ToString();
		}
		
		private int _code;
		private int _lineNb;
		private int _colNb;
		private java.lang.Throwable _ex;
		private string _curLine;
		
		/// <summary>
		/// The interpreter raises 100–102 for its own syntax and lookup failures, and wrapped
		/// exceptions get 200.
		/// </summary>
		public static int RC_OK = 0;
		public static int RC_INTERNAL_ERROR = 1;
		public static int RC_SYNTAX_ERROR = 100;
		public static int RC_FUNCTION_NOT_FOUND = 101;
		public static int RC_TYPE_NOT_FOUND_ERROR = 102;
		public static int RC_APPLICATION_ERROR = 200; // + application error code
	}
}
