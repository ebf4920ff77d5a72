/*
 * Encodes and decodes UID pieces as URL text. encode copies the characters of the set and writes
 * every other character through the writer into a byte buffer, then emits each byte as %XX. decode
 * undoes this: it joins each run of %XX escapes into one byte array and decodes that array with
 * encoding(), so characters of several bytes come back whole. On an unknown ENC name, encoding()
 * switches ENC to UTF-8, and every later call uses UTF-8.
 */
using System;

namespace com.quavanex.PPRNBbase.utils
{
	/// <summary>
	/// URL encoding of UID pieces: letters, digits and "-_.*" stay, a space becomes '+', any other
	/// character becomes the %XX of its bytes in ENC.
	/// </summary>
	public partial class EncodeDecodeString
	{
		static EncodeDecodeString()
		{
			// Characters above 255 are outside the 256 bits, so BitSet.get gives false and they
			// are always escaped.
			unencodedCharSet = new java.util.BitSet(256);
			for (int c = 'a'; c <= 'z'; c++) unencodedCharSet.set(c);
			for (int c = 'A'; c <= 'Z'; c++) unencodedCharSet.set(c);
			for (int c = '0'; c <= '9'; c++) unencodedCharSet.set(c);
			// The space is in the set but comes out as '+' (see the Append below).
			unencodedCharSet.set(' ');
			unencodedCharSet.set('-');
			unencodedCharSet.set('_');
			unencodedCharSet.set('.');
			unencodedCharSet.set('*');
		}

		public static System.String encode(System.String s)
		{
			if (s == null)
				return null;
			System.Text.StringBuilder result = new System.Text.StringBuilder(s.Length);
			java.io.ByteArrayOutputStream buf = new java.io.ByteArrayOutputStream();
			java.io.BufferedWriter writer = getWriter(buf);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (unencodedCharSet.get(c))
				{
					result.Append(c == ' ' ? '+' : c);
					continue;
				}
				writer.write(c);
				// A surrogate pair goes to the writer as one unit, so the bytes of the whole code
				// point come out together.
				if (char.IsHighSurrogate(c) && i + 1 < s.Length && char.IsLowSurrogate(s[i + 1]))
					writer.write(s[++i]);
				writer.flush();
				// The bytes are signed; masking with 0xF drops the sign bits, so -61 (0xC3) gives
				// the nibbles 12 and 3.
				foreach (sbyte b in buf.toByteArray())
				{
					result.Append('%');
					char ch = java.lang.Character.forDigit((b >> 4) & 0xF, 16);
					if (char.IsLetter(ch)) ch -= (char)caseDiff;
					result.Append(ch);
					ch = java.lang.Character.forDigit(b & 0xF, 16);
					if (char.IsLetter(ch)) ch -= (char)caseDiff;
					result.Append(ch);
				}
				// The buffer is reset so the next character's bytes do not repeat this one's.
				buf.reset();
			}
			return result.ToString();
		}

		public static System.String decode(System.String s)
		{
			if (s == null)
				return null;
			System.Text.StringBuilder result = new System.Text.StringBuilder(s.Length);
			for (int i = 0; i < s.Length; )
			{
				char c = s[i];
				// '+' always means a space; encode never leaves a literal '+' bare, so it comes
				// back from "%2B".
				if (c == '+') { result.Append(' '); i++; }
				else if (c == '%' && i + 2 < s.Length)
				{
					System.Collections.Generic.List<byte> bytes = new System.Collections.Generic.List<byte>();
					// Escapes in a row are gathered so "%C3%A9" in UTF-8 gives one character; a
					// pair that is not hex makes Convert.ToByte throw FormatException.
					while (i + 2 < s.Length && s[i] == '%')
					{
						bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16));
						i += 3;
					}
					result.Append(encoding().GetString(bytes.ToArray()));
				}
				else { result.Append(c); i++; }
			}
			return result.ToString();
		}

		private static System.Text.Encoding encoding()
		{
			// "UTF8" is looked up as "UTF-8". GetEncoding throws ArgumentException on an unknown
			// name, and ENC is then rewritten so the lookup no longer fails.
			try { return System.Text.Encoding.GetEncoding(ENC.Equals("UTF8") ? "UTF-8" : ENC); }
			catch (ArgumentException) { changeEncoding(); return System.Text.Encoding.UTF8; }
		}

		/// <summary>Falls back to UTF-8 when ENC is not known.</summary>
		private static void changeEncoding()
		{
			ENC = "UTF-8";
		}
	}
}
