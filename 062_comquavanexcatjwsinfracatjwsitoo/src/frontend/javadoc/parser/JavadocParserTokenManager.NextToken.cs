namespace com.quavanex.catjwsinfra.catjwsitools.frontend.javadoc.parser
{
	using Token = com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser.JavaToken;
	using TokenMgrError = com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser.JavaTokenMgrError;

	// The doc-comment lexer's token loop and the matching of the tokens that are patterns rather
	// than fixed strings. DEFAULT: blanks (skipped), EOL ("\n", "\r\n"), "/**", words (no blank,
	// no '*', not starting with '@') and other tags ("@" and letters; "@GUID" switches to
	// GUIDSTATE). GUIDSTATE: blanks and one id xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx, which
	// switches back. NFA states: 0 start, 1 after '\r', 50/56 in a tag name, 39 GUIDSTATE start;
	// the others are this lexer's own: 60 in a word, 61 after '/', 62 after "/*", 63 in an id.
	public partial class JavadocParserTokenManager
	{
		static JavadocParserTokenManager()
		{
			jjstrLiteralImages = new string[] { "", null, null, null, null, "*", null, "*/", "@param", "@replica", "@return", "@throws", "@CAA", null, null, null, null, null, null };
			lexStateNames = new string[] { "DEFAULT", "GUIDSTATE" };
			jjnewLexState = new int[] { -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 1, -1, -1, -1, -1, 0 };
			jjtoToken = new long[] { 0x4fff1L };
			jjtoSkip = new long[] { 0xeL };
		}

		private static readonly System.Text.RegularExpressions.Regex guid = new System.Text.RegularExpressions.Regex("^\\{?[0-9a-fA-F]{8}(-[0-9a-fA-F]{4}){3}-[0-9a-fA-F]{12}\\}?$");

		private static bool isBlank(char c)
		{
			return c == ' ' || c == '\t' || c == '\n' || c == '\r';
		}

		/// <summary>Matches from the given state with curChar at curPos; keeps the longest match in
		/// jjmatchedKind/jjmatchedPos and returns the count of characters read.</summary>
		private int jjMoveNfa_0(int startState, int curPos)
		{
			int state = startState;
			while (true)
			{
				int kind = 0x7fffffff, next = -1;
				switch (state)
				{
				case 0:
					if (curChar == ' ' || curChar == '\t')
						kind = 1;
					else if (curChar == '\n')
						kind = 4;
					else if (curChar == '/')
					{
						kind = 15;
						next = 61;
					}
					else if (!isBlank(curChar) && curChar != '*' && curChar != '@')
					{
						kind = 15;
						next = 60;
					}
					break;
				case 1:
					if (curChar == '\n')
						kind = 4;
					break;
				case 50:
				case 56:
					if (char.IsLetterOrDigit(curChar))
					{
						kind = input_stream.GetImage() == "@GUID" ? 13 : 14;
						next = 56;
					}
					break;
				case 60:
				case 61:
					if (state == 61 && curChar == '*')
						next = 62;
					else if (!isBlank(curChar) && curChar != '*')
					{
						kind = 15;
						next = 60;
					}
					break;
				case 62:
					if (curChar == '*')
						kind = 6;
					break;
				}
				if (kind != 0x7fffffff && (kind < jjmatchedKind || curPos > jjmatchedPos || jjmatchedKind == 0x7fffffff))
				{
					jjmatchedKind = kind;
					jjmatchedPos = curPos;
				}
				++curPos;
				if ((state = next) == -1)
					return curPos;
				try
				{
					curChar = input_stream.readChar();
				}
				catch (global::java.io.IOException)
				{
					return curPos;
				}
			}
		}

		private int jjMoveNfa_1(int startState, int curPos)
		{
			int state = startState;
			while (true)
			{
				int next = -1;
				if (state == 39 && (curChar == ' ' || curChar == '\t'))
				{
					jjmatchedKind = 1;
					jjmatchedPos = curPos;
				}
				else if (curChar == '-' || curChar == '{' || curChar == '}' || System.Uri.IsHexDigit(curChar))
				{
					next = 63;
					if (guid.IsMatch(input_stream.GetImage()))
					{
						jjmatchedKind = 18;
						jjmatchedPos = curPos;
					}
				}
				++curPos;
				if ((state = next) == -1)
					return curPos;
				try
				{
					curChar = input_stream.readChar();
				}
				catch (global::java.io.IOException)
				{
					return curPos;
				}
			}
		}

		public virtual Token getNextToken()
		{
			int curPos = 0;
			while (true)
			{
				try
				{
					curChar = input_stream.BeginToken();
				}
				catch (global::java.io.IOException)
				{
					jjmatchedKind = 0;
					return jjFillToken();
				}
				jjmatchedKind = 0x7fffffff;
				jjmatchedPos = 0;
				curPos = curLexState == 0 ? jjMoveStringLiteralDfa0_0() : jjMoveStringLiteralDfa0_1();
				if (jjmatchedKind == 0x7fffffff)
				{
					bool eof = false;
					try
					{
						input_stream.readChar();
						input_stream.backup(1);
					}
					catch (global::java.io.IOException)
					{
						eof = true;
					}
					throw new TokenMgrError(eof, curLexState, input_stream.getEndLine(), input_stream.getEndColumn(), input_stream.GetImage(), curChar, TokenMgrError.LEXICAL_ERROR);
				}
				if (jjmatchedPos + 1 < curPos)
					input_stream.backup(curPos - jjmatchedPos - 1);
				int kind = jjmatchedKind;
				if (jjnewLexState[kind] != -1)
					curLexState = jjnewLexState[kind];
				if ((jjtoToken[kind >> 6] & (1L << (kind & 63))) != 0L)
					return jjFillToken();
			}
		}
	}
}
