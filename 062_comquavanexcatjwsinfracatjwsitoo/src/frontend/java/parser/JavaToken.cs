/*
 * Lexer token: kind is a JavaParserConstants kind, the begin and end fields give its line and
 * column span, image holds its text, and next and specialToken link it to other tokens.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser
{
	public class JavaToken
	{

		public int kind;
		public int beginLine;
		public int beginColumn;
		public int endLine;
		public int endColumn;
		public string image;
		public JavaToken next;
		public JavaToken specialToken;

		// original signature : String toString()
		public override String ToString()
		{
			return image;
		}

		// original signature : static JavaToken newToken(int ofKind)
		[JavaFlags(25)]
		public static JavaToken newToken(int ofKind)
		{
			// All fields keep their defaults: kind 0, positions 0, image and links null.
			return new JavaToken();
		}

		public JavaToken()
		{
		}

		// original signature : Object clone()
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual Object MemberwiseClone()
		{
			// The copy is shallow, so next and specialToken still point at the same tokens as the
			// original.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
