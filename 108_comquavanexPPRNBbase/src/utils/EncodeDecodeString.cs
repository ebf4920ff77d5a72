using System;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNBbase.utils
{
	public partial class EncodeDecodeString
	{
		/// <summary> Field ENC
		/// </summary>
		private static System.String ENC = "UTF8";
		
		/// <summary> Field unencodedCharSet
		/// </summary>
		public static java.util.BitSet unencodedCharSet;
		
		/// <summary> Field caseDiff
		/// </summary>
		public const int caseDiff = 32;
		
		
		/// <summary> getWriter
		/// </summary>
		/// <param name="out">
		/// </param>
		private static java.io.BufferedWriter getWriter(java.io.OutputStream at_out) {
			// Stays null if both attempts to build the writer fail, so callers must be ready for a
			// null writer.
			java.io.BufferedWriter writer = null;
			try {
				writer = new java.io.BufferedWriter(new java.io.OutputStreamWriter(at_out, ENC));
			}
			catch (java.io.UnsupportedEncodingException e) {
				System.Console.Error.WriteLine("EncodeDecodeString UnsupportedEncodingException " + e.getMessage());
				// Retries once after changeEncoding, which may replace ENC; the second failure is
				// only logged.
				changeEncoding();
				try {
					writer = new java.io.BufferedWriter(new java.io.OutputStreamWriter(at_out, ENC));
				}
				catch (java.io.UnsupportedEncodingException ioe) {
					System.Console.Error.WriteLine("EncodeDecodeString UnsupportedEncodingException " + ioe.getMessage());
				}
			}
			return writer;
		}
		
		/// <summary>Make sure filename is valid by replacing spaces and invalid characters with an underscore.<br>
		/// If input filename is true filename i.e fullName then file separator are replaced by _
		/// If input filename is stemName then file separator are not replaced by _
		/// </br></summary>
		/// <param name="filename">file name to validate
		/// </param>
		/// <param name="ignoreFileSeparators">true to maintain file separators, false to replace them by _.
		/// </param>
		public static System.String getValidFilename(System.String filename, bool ignoreFileSeparators) {
			// Works on a copy of the characters, so the input string is left as it is and the
			// result has the same length.
			char[] orgChar = new char[filename.Length];
			filename.CopyTo(0, orgChar, 0, orgChar.Length);
			for (int index = 0; index < orgChar.Length; index++) {
				switch (orgChar[index]) {
					
					// Separators are kept only when ignoreFileSeparators is true, so "a/b c" gives
					// "a/b_c" with true and "a_b_c" with false.
					case '/':  case '\\':  
						
						// File or directory separator
						if (!ignoreFileSeparators) 
							orgChar[index] = '_';
						break;
					
					// These characters are replaced whatever the flag says.
					case ':':  case '*':  case '?':  case '"':  case '<':  case '>':  case '|':  
						
						// Invalid char
						orgChar[index] = '_';
						break;
					
					
					case ' ':  
						
						// White spaces
						orgChar[index] = '_';
						break;
					}
			}
			
			return new System.String(orgChar);
		}
	}
}
