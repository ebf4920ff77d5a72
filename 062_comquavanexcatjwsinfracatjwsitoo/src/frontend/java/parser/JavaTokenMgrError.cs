/*
 * Error thrown by the lexer. It carries one of the four error-code constants in errorCode and
 * builds its message with LexicalError, which calls addEscapes to make characters printable.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using global::java.lang;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser
{
	public class JavaTokenMgrError : Error
	{

		[JavaFlags(24)]
		public const  int LEXICAL_ERROR = 0;

		[JavaFlags(24)]
		public const  int STATIC_LEXER_ERROR = 1;

		[JavaFlags(24)]
		public const  int INVALID_LEXICAL_STATE = 2;

		[JavaFlags(24)]
		public const  int LOOP_DETECTED = 3;

		/// <summary>
		/// Set only by the constructors that take a reason; the parameterless constructor leaves it
		/// at 0, the same value as LEXICAL_ERROR.
		/// </summary>
		[JavaFlags(0)]
		public int errorCode;

		// original signature : static String addEscapes(String str)
		[JavaFlags(28)]
		public static String addEscapes(String str)
		{
			StringBuffer sb = new StringBuffer();
			{
				char ch;
				for (int i = 0;i < StringImpl.length(str);i++)
				{
					switch (StringImpl.charAt(str, i))
					{
						// A NUL character is dropped from the output rather than escaped.
						case '\0':
							continue;
						case '\u0008':
							sb.append("\\b");
							continue;
						case '\t':
							sb.append("\\t");
							continue;
						case '\n':
							sb.append("\\n");
							continue;
						case '\u000C':
							sb.append("\\f");
							continue;
						case '\r':
							sb.append("\\r");
							continue;
						case '"':
							sb.append("\\\"");
							continue;
						case '\'':
							sb.append("\\\'");
							continue;
						case '\\':
							sb.append("\\\\");
							continue;
					}
					if ((ch = StringImpl.charAt(str, i)) < 0x20 || ch > 0x7e)
					{
						String s = "0000" + Integer.toString(ch, 0x10);
						sb.append("\\u" + StringImpl.substring(s, StringImpl.length(s) - 4, StringImpl.length(s)));
					}
					else
						sb.append(ch);
				}
			}
			return sb.ToString();
		}

		// original signature : static private String LexicalError(boolean EOFSeen, int lexState, int errorLine, int errorColumn, String errorAfter, char curChar)
		[JavaFlags(12)]
		public static String LexicalError(bool EOFSeen, int lexState, int errorLine, int errorColumn, String errorAfter, char curChar)
		{
			return "Lexical error at line " + errorLine + ", column " + errorColumn + ".  Encountered: " +
				(!EOFSeen ? "\"" + addEscapes(StringImpl.valueOf(curChar)) + "\"" + " (" + (int) curChar + "), " : "<EOF> ")
					+ "after : \"" + addEscapes(errorAfter) + "\"";
		}

		// original signature : String getMessage()
		public override String getMessage()
		{
			return base.getMessage();
		}

		public JavaTokenMgrError()
		{
		}

		public JavaTokenMgrError(String message, int reason) : base(message)
		{
			this.errorCode = reason;
		}

		/// <summary>
		/// Formats the message first, then hands it to the (message, reason) constructor.
		/// </summary>
		public JavaTokenMgrError(bool EOFSeen, int lexState, int errorLine, int errorColumn, String errorAfter,
			char curChar, int reason) : this(LexicalError(EOFSeen, lexState, errorLine, errorColumn, errorAfter, curChar), reason)
		{
		}

		// original signature : Object clone()
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

	}
}
