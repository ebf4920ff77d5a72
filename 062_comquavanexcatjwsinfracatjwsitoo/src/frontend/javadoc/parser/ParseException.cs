/*
 * Reports a parse failure. The three-argument constructor stores the token where parsing stopped,
 * the token-kind sequences that would have been accepted, and display names per kind. getMessage
 * then builds a message from them; the other constructors keep an ordinary message. add_escapes
 * makes token text printable inside that message.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.javadoc.parser
{
	using Token = com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser.JavaToken;
	using SimpleCharStream = com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser.JavaCharStream;
	using TokenMgrError = com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser.JavaTokenMgrError;

	public class ParseException : global::java.lang.Exception
	{
		[JavaFlags(4)]
		public bool specialConstructor;
		public Token currentToken;
		public int[][] expectedTokenSequences;
		public String[] tokenImage;
		[JavaFlags(4)]
		public String eol = global::java.lang.System.getProperty("line.separator", "\n");

		public ParseException(Token currentTokenVal, int[][] expectedTokenSequencesVal, String[] tokenImageVal):base(""){
			specialConstructor = true;
			currentToken = currentTokenVal;
			expectedTokenSequences = expectedTokenSequencesVal;
			tokenImage = tokenImageVal;
		}

		public ParseException():base()
		{
			specialConstructor = false;
		}

		public ParseException(String message):base(message)
		{
			specialConstructor = false;
		}

		public override string getMessage() {
			if (!specialConstructor) {
				return base.getMessage();
			}
			// Each expected sequence becomes one indented line of display names separated by
			// spaces. A line gets "..." unless its last kind is 0.
			String expected = "";
			// maxSize, the longest expected sequence, limits how many found tokens are echoed: for
			// sequences {5} and {7, 8}, up to two tokens after currentToken are shown.
			int maxSize = 0;
			for (int i = 0; i < expectedTokenSequences.Length; i++) {
				if (maxSize < expectedTokenSequences[i].Length) {
					maxSize = expectedTokenSequences[i].Length;
				}
				for (int j = 0; j < expectedTokenSequences[i].Length; j++) {
					expected += tokenImage[expectedTokenSequences[i][j]] + " ";
				}
				if (expectedTokenSequences[i][expectedTokenSequences[i].Length - 1] != 0) {
					expected += "...";
				}
				expected += eol + "    ";
			}
			String retval = "Encountered \"";
			// The offending input starts at the token after currentToken. A kind-0 token prints
			// its display name and stops the echo early.
			Token tok = currentToken.next;
			for (int i = 0; i < maxSize; i++) {
				if (i != 0) retval += " ";
				if (tok.kind == 0) {
					retval += tokenImage[0];
					break;
				}
				retval += add_escapes(tok.image);
				tok = tok.next;
			}
			retval += "\" at line " + (currentToken.next).beginLine + ", column " + (currentToken.next).beginColumn;
			retval += "." + eol;
			// Singular wording when exactly one sequence was expected, otherwise "one of".
			if (expectedTokenSequences.Length == 1)
			{
				retval += "Was expecting:" + eol + "    ";
			}
			else
			{
				retval += "Was expecting one of:" + eol + "    ";
			}
			retval += expected;
			return retval;
		}

		[JavaFlags(4)]
		public virtual String add_escapes(String str) {
			 global::java.lang.StringBuffer retval = new global::java.lang.StringBuffer();
			 char ch;
			 for (int i = 0; i < StringImpl.length(str); i++) {
				switch (StringImpl.charAt(str, i))
				{
					 case (char)0 :
						 continue;
					 case (char)8 :
						 retval.append("\\b");
						 continue;
					 case (char)9 :
						 retval.append("\\t");
						 continue;
					 case (char)10 :
						 retval.append("\\n");
						 continue;
					 case (char)12 :
						 retval.append("\\f");
						 continue;
					 case (char)13 :
						 retval.append("\\r");
						 continue;
					 case (char)34 :
						 retval.append("\\\"");
						 continue;
					 case (char)39 :
						 retval.append("\\\'");
						 continue;
					 case (char)92 :
						 retval.append("\\\\");
						 continue;
					default :
					   if ((ch = StringImpl.charAt(str, i)) < (char)0x20 || ch > (char)0x7e) {
						   // Left-padding with zeros, then keeping the last four characters: 0xe9
						   // gives "0000e9", then "00e9".
						   String s = "0000" + global::java.lang.Integer.toString(ch, 16);
							 retval.append("\\u" + StringImpl.substring(s, StringImpl.length(s) - 4, StringImpl.length(s)));
					   } else {
						 retval.append(ch);
					   }
					   continue;
				}
			 }
			 return retval.ToString();
	   }

		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			// Public override declaring CloneNotSupportedException in the Java style; the object
			// returned is the one from base.MemberwiseClone.
			global::System.Object tmp = ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
