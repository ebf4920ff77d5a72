namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser
{
	/// <summary>
	/// The Java lexer: reads the character stream into tokens of the kinds in JavaParserConstants.
	/// White space is skipped; comments become special tokens chained to the next real token
	/// through specialToken, so a doc comment (FORMAL_COMMENT) stays with the declaration after it.
	/// </summary>
	public class JavaParserTokenManager : JavaParserConstants
	{
		public JavaCharStream input_stream;

		/// <summary>Keywords and operators by their text, from tokenImage.</summary>
		private static readonly System.Collections.Generic.Dictionary<string, int> literals = new System.Collections.Generic.Dictionary<string, int>();

		static JavaParserTokenManager()
		{
			for (int kind = JavaParserConstants.ABSTRACT; kind < JavaParserConstants.tokenImage.Length; kind++)
			{
				string image = JavaParserConstants.tokenImage[kind];
				if (image[0] == '"' && kind != JavaParserConstants.FORMAL_COMMENT)
					literals[image.Substring(1, image.Length - 2)] = kind;
			}
		}

		public JavaParserTokenManager(JavaCharStream stream)
		{
			input_stream = stream;
		}

		public virtual void ReInit(JavaCharStream stream)
		{
			input_stream = stream;
		}

		public virtual JavaToken getNextToken()
		{
			JavaToken special = null;
			while (true)
			{
				char c;
				try
				{
					c = input_stream.BeginToken();
				}
				catch (global::java.io.IOException)
				{
					JavaToken eof = newToken(JavaParserConstants.EOF);
					eof.image = "";
					eof.specialToken = special;
					return eof;
				}
				if (c == ' ' || c == '\t' || c == '\n' || c == '\r' || c == '\f')
					continue;
				int kind;
				if (c == '/' && (kind = comment()) != -1)
				{
					JavaToken t = newToken(kind);
					t.specialToken = special;
					if (special != null)
						special.next = t;
					special = t;
					continue;
				}
				if (char.IsLetter(c) || c == '_' || c == '$')
				{
					while (more(ch => char.IsLetterOrDigit(ch) || ch == '_' || ch == '$'))
						;
					kind = literals.TryGetValue(input_stream.GetImage(), out kind) ? kind : JavaParserConstants.IDENTIFIER;
				}
				else if (char.IsDigit(c) || (c == '.' && peek(char.IsDigit)))
					kind = number(c);
				else if (c == '"' || c == '\'')
				{
					bool escaped = false;
					while (true)
					{
						char ch = next(c);
						if (ch == '\n' || ch == '\r')
							throw error(ch);
						if (ch == c && !escaped)
							break;
						escaped = !escaped && ch == '\\';
					}
					kind = c == '"' ? JavaParserConstants.STRING_LITERAL : JavaParserConstants.CHARACTER_LITERAL;
				}
				else
				{
					// The longest operator that the next characters spell.
					string image = c.ToString();
					while (image.Length < 4 && more(ch => true))
						image = input_stream.GetImage();
					for (; image.Length > 0 && !literals.ContainsKey(image); image = image.Substring(0, image.Length - 1))
						;
					if (image.Length == 0)
						throw error(c);
					input_stream.backup(input_stream.GetImage().Length - image.Length);
					kind = literals[image];
				}
				JavaToken token = newToken(kind);
				token.specialToken = special;
				return token;
			}
		}

		/// <summary>After a '/': reads a comment and returns its kind, or -1 (nothing read) when none starts here.</summary>
		private int comment()
		{
			if (more(ch => ch == '/'))
			{
				while (more(ch => ch != '\n' && ch != '\r'))
					;
				return JavaParserConstants.SINGLE_LINE_COMMENT;
			}
			if (!more(ch => ch == '*'))
				return -1;
			// "/**/" is an empty multi-line comment, "/**" otherwise starts a doc comment.
			int kind = JavaParserConstants.MULTI_LINE_COMMENT;
			if (more(ch => ch == '*'))
			{
				if (more(ch => ch == '/'))
					return kind;
				kind = JavaParserConstants.FORMAL_COMMENT;
			}
			char prev = ' ';
			while (true)
			{
				char ch = next('*');
				if (ch == '/' && prev == '*')
					return kind;
				prev = ch;
			}
		}

		private int number(char first)
		{
			bool hex = first == '0' && more(ch => ch == 'x' || ch == 'X');
			bool floating = first == '.';
			while (true)
			{
				char last = input_stream.GetImage()[input_stream.GetImage().Length - 1];
				if (!hex && (last == 'e' || last == 'E') && more(ch => ch == '+' || ch == '-'))
					continue;
				if (!more(ch => char.IsLetterOrDigit(ch) || ch == '.'))
					break;
			}
			string image = input_stream.GetImage();
			if (!hex && (image.IndexOfAny(new char[] { '.', 'e', 'E', 'f', 'F', 'd', 'D' }) != -1))
				floating = true;
			return floating ? JavaParserConstants.FLOATING_POINT_LITERAL : JavaParserConstants.INTEGER_LITERAL;
		}

		/// <summary>Reads the next character into the token if it passes the test, else leaves it.</summary>
		private bool more(System.Predicate<char> test)
		{
			try
			{
				if (test(input_stream.readChar()))
					return true;
				input_stream.backup(1);
			}
			catch (global::java.io.IOException)
			{
			}
			return false;
		}

		private bool peek(System.Predicate<char> test)
		{
			bool result = more(test);
			if (result)
				input_stream.backup(1);
			return result;
		}

		/// <summary>The next character of a literal or comment that must go on.</summary>
		private char next(char after)
		{
			try
			{
				return input_stream.readChar();
			}
			catch (global::java.io.IOException)
			{
				throw new JavaTokenMgrError(true, 0, input_stream.getEndLine(), input_stream.getEndColumn(), input_stream.GetImage(), after, JavaTokenMgrError.LEXICAL_ERROR);
			}
		}

		private JavaTokenMgrError error(char c)
		{
			return new JavaTokenMgrError(false, 0, input_stream.getEndLine(), input_stream.getEndColumn(), input_stream.GetImage(), c, JavaTokenMgrError.LEXICAL_ERROR);
		}

		private JavaToken newToken(int kind)
		{
			JavaToken t = JavaToken.newToken(kind);
			t.kind = kind;
			if (kind == JavaParserConstants.EOF)
			{
				t.beginLine = t.endLine = input_stream.line;
				t.beginColumn = t.endColumn = input_stream.column;
				return t;
			}
			t.image = input_stream.GetImage();
			t.beginLine = input_stream.getBeginLine();
			t.beginColumn = input_stream.getBeginColumn();
			t.endLine = input_stream.getEndLine();
			t.endColumn = input_stream.getEndColumn();
			return t;
		}
	}
}
