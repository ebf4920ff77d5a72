using System;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjsystem.catjsyscriptengine
{
	
	public partial class CATScriptWriter
	{
		public const int SCRIPT = 0;
		public const int JAVA = 1;
		
		/// <summary>
		/// The language defaults to SCRIPT.
		/// </summary>
		public CATScriptWriter(java.io.OutputStream iOutput) : this(iOutput, SCRIPT)
		{
		}
		
		public CATScriptWriter(java.io.OutputStream iOutput, int iLang)
		{
			_output = iOutput;
			_typesConverter = this;
			_importClasses = new java.util.Hashtable();
			_language = iLang;
		}
		
		public virtual int getLanguage()
		{
			return _language;
		}
		
		public virtual void  close()
		{
			_output.flush();
			_output.close();
		}
		
		public virtual void  addIndent()
		{
			_indent++;
		}
		
		public virtual void  removeIndent()
		{
			_indent--;
		}
		
		private void  writeIndent()
		{
			for (int i = 0; i < _indent; i++)
				_output.write(9);
		}
		
		/// <summary>
		/// The indent is written lazily before the first text after a newline, so a change of
		/// indent between lines applies to the next line.
		/// </summary>
		public virtual void  write(System.String iStr)
		{
			// If we had a newline then write indent
			if (_newline)
			{
				writeIndent();
				_newline = false;
			}
			// The string is converted with the platform default encoding.
			_output.write(com.ms.vjsharp.lang.StringImpl.getBytes(iStr));
		}
		
		private void  newline()
		{
			// Only '\n' is written as the line end, never "\r\n".
			_output.write(10);
			_newline = true;
		}
		
		public virtual void  writeln(System.String iStr)
		{
			write(iStr);
			newline();
		}
		
		public virtual void  writeComment(System.String iMessage)
		{
			write(CATScriptInterpretor.COMMENT_LINE_TAG);
			write(" ");
			write(iMessage);
			newline();
		}
		
		public virtual void  writeFunction(System.String functionName, System.Object[] iArgs)
		{
			write(serializeFunction(functionName, iArgs));
			write(";");
			newline();
		}
		
		/// <summary>
		/// Arguments are joined with ", "; null or empty iArgs both give "name()".
		/// </summary>
		public virtual System.String serializeFunction(System.String functionName, System.Object[] iArgs)
		{
			java.lang.StringBuffer ret = new java.lang.StringBuffer();
			ret.append(functionName);
			ret.append('(');
			if (iArgs != null)
			{
				for (int i = 0; i < iArgs.Length; i++)
				{
					if (i > 0)
						ret.append(", ");
					ret.append(serializeObj(iArgs[i]));
				}
			}
			ret.append(")");
			return ret.ToString();
		}
		
		private static System.String[] getPackageAndName(java.lang.Class iClass)
		{
			System.String fullName = iClass.getName();
			int index = com.ms.vjsharp.lang.StringImpl.lastIndexOf(fullName,'.');
			// A name without a dot, or one starting with a dot, has no package, so the first
			// element is null.
			if (index > 0)
				return new System.String[]{com.ms.vjsharp.lang.StringImpl.substring(fullName,0, index), com.ms.vjsharp.lang.StringImpl.substring(fullName,index + 1)};
			return new System.String[]{null, fullName};
		}
		
		/// <summary>
		/// A null string is written as the null literal, not as an empty quoted string.
		/// </summary>
		public static System.String serialize(System.String iVal)
		{
			if (iVal == null)
				return "null";
			return '\"' + encodeString(iVal) + '\"';
		}
		
		public static System.String encodeString(System.String iStr)
		{
			return com.quavanex.catjsystem.catjsyscriptengine.CATScriptWriter.encode(_specialChar, _stringEncoderTab, iStr);
		}
		
		public static System.String decodeString(System.String iStr)
		{
			return com.quavanex.catjsystem.catjsyscriptengine.CATScriptWriter.decode(_specialChar, _stringEncoderTab, iStr);
		}
		
		/// <summary>
		/// A null input gives an empty string, so null and "" encode the same.
		/// </summary>
		public static System.String encode(char iSpecialChar, char[][] iEncoderTab, System.String iStr)
		{
			// empty string case
			if (iStr == null)
				return "";
			
			int len = com.ms.vjsharp.lang.StringImpl.length(iStr);
			
			// convert the string into an array of characters
			char[] chars = new char[len];
			com.ms.vjsharp.lang.StringImpl.getChars(iStr,0, len, chars, 0);

			// create a StringBuffer for holding the converted characters
			java.lang.StringBuffer buf = new java.lang.StringBuffer(chars.Length);
			
			// foreach char of the string
			for (int i = 0; i < chars.Length; i++)
			{
				bool fnd = false;
				
				// lookup in the encoding table
				for (int j = 0; j < iEncoderTab.Length; j++)
				{
					// if found add the converted sequence
					if (chars[i] == iEncoderTab[j][0])
					{
						buf.append(iSpecialChar);
						buf.append(iEncoderTab[j][1]);
						fnd = true;
						break;
					}
				}
				
				// if not found
				if (!fnd)
					// copy the character
					buf.append(chars[i]);
			}
			
			// return resulting string
			return buf.ToString();
		}
		
		// This method decodes a string produced by encode, restoring
		// the escaped characters
		public static System.String decode(char iSpecialChar, char[][] iEncoderTab, System.String iStr)
		{
			// empty string case
			if (iStr == null)
				return "";
			
			// Get the length of the string
			int len = com.ms.vjsharp.lang.StringImpl.length(iStr);
			
			// convert the string into an array of characters
			char[] chars = new char[len];
			com.ms.vjsharp.lang.StringImpl.getChars(iStr,0, len, chars, 0);

			// create a StringBuffer for holding the converted characters
			java.lang.StringBuffer buf = new java.lang.StringBuffer(chars.Length);
			
			// foreach character
			for (int i = 0; i < chars.Length; i++)
			{
				// if special character "escape" with a character after it
				if (chars[i] == iSpecialChar && i + 1 < chars.Length)
				{
					// move pointer forward to the second character
					i++;
					bool fnd = false;
					
					// compare with each one of our encoded characters
					for (int j = 0; j < iEncoderTab.Length; j++)
					{
						// if match
						if (chars[i] == iEncoderTab[j][1])
						{
							// it is converted back to the original character
							buf.append(iEncoderTab[j][0]);
							fnd = true;
							break;
						}
					}
					
					// if we failed to decode, just dump the character
					// into the StringBuffer
					if (!fnd)
						buf.append(chars[i]);
				}
				else
				{
					// Just dump normal characters in the StringBuffer
					buf.append(chars[i]);
				}
			}
			
			// Return the decoded string
			return buf.ToString();
		}

		private int _language = CATScriptWriter.SCRIPT;
		
		private java.io.OutputStream _output;
		private Object _typesConverter;
		private java.util.Hashtable _importClasses;
		private int _indent = 0;
		private bool _newline;
		
		// We use '~' as our
		// escaping character. tildes are not too
		// common in most English text. it allows
		// us to send messages through telnet without
		// fear of termination characters.
		public static char _specialChar = '~';
		
		// This is a conversion table to go from a special symbol char to
		// its alphabetical equivalent, and back again.
		public static char[][] _stringEncoderTab = new char[][]{new char[]{'\"', '\"'}, new char[]{'\'', '\''}, new char[]{'=', '='}, new char[]{'{', '{'}, new char[]{'}', '}'}, new char[]{'[', '['}, new char[]{']', ']'}, new char[]{'(', '('}, new char[]{')', ')'}, new char[]{(char) (10), 'n'}, new char[]{'~', '~'}};
	}
}
