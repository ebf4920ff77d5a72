/*
 * Parses Java source by recursive descent. Each production peeks at the next kind through f or
 * jj_ntk and takes tokens with jj_consume_token, which throws a JavaParseException on a mismatch.
 * Where one token cannot decide, a jj_2_N call replays that choice's expansion as a jj_3 scan,
 * which moves along the shared token chain and then puts the position back. Names, imports,
 * parameter names and doc comments go into the ParserResult passed down, and _package prefixes
 * every top-level name. After construction or ReInit, CompilationUnit parses one whole file.
 */
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser
{
	using StringBuffer = global::java.lang.StringBuffer;
	using static JavaParserConstants;

	// The parser's machinery (token chain, lookahead, errors) and the declaration rules: the
	// package, the imports, the class and interface declarations with their fields and methods.
	// A method is recorded under the text java.lang.reflect.Method.toString gives for it
	// ("public abstract int pkg.I.m(java.lang.String,int[]) throws pkg.E"), with its parameter
	// names and its doc comment; a class under its name, a field under "class.field".
	public partial class JavaParser
	{
		public JavaParserTokenManager token_source;
		public JavaCharStream jj_input_stream;
		/// <summary>
		/// The last token taken. Its next chain holds tokens already lexed, so tokens read by a
		/// scan are not lexed again; a fresh JavaToken serves as the head before the first real
		/// token.
		/// </summary>
		public JavaToken token;
		/// <summary>The kind of the next token, or -1 until it is looked at.</summary>
		private int f = -1;
		/// <summary>
		/// Counts tokens taken outside scans. A lookahead record in jj_2_gen counts for an error
		/// only if no token was taken after it.
		/// </summary>
		private int jj_gen;
		private readonly int[] jj_la1 = new int[113];
		/// <summary>
		/// The token limit the next jj_3 scan gets; each jj_2_N sets it.
		/// </summary>
		private int jj_la;
		private JavaToken jj_scanpos, jj_lastpos;
		/// <summary>Depth of the lookahead scans under way, tokens taken by the innermost one and its limit.</summary>
		private int jj_scanning, jj_scanned, jj_limit;
		/// <summary>
		/// Both are single shared instances thrown to end a scan: jj_ls when the scan reaches its
		/// limit, jj_mismatch when a token does not match.
		/// </summary>
		private readonly LookaheadSuccess jj_ls = new LookaheadSuccess();
		private static readonly JavaParseException jj_mismatch = new JavaParseException();
		/// <summary>
		/// The kind asked for by a consume that failed outside a scan, or -1 when there is none.
		/// </summary>
		private int jj_kind = -1;
		/// <summary>The last syntactic lookahead tried at each choice: generation, first token, limit.</summary>
		private readonly int[] jj_2_gen = new int[29], jj_2_la = new int[29];
		private readonly JavaToken[] jj_2_first = new JavaToken[29];
		/// <summary>
		/// Non-null only while generateParseException reruns lookaheads; it collects the kinds they
		/// expected at jj_errorpos.
		/// </summary>
		private System.Collections.Generic.List<int> jj_rescan;
		private JavaToken jj_errorpos;
		/// <summary>
		/// Holds "" until a package declaration sets it.
		/// </summary>
		private string _package;

		/// <summary>Modifier kinds in the order Modifier.toString writes them.</summary>
		private static readonly int[] modifierKinds = { PUBLIC, PROTECTED, PRIVATE, ABSTRACT, STATIC, FINAL, TRANSIENT, VOLATILE, SYNCHRONIZED, NATIVE };

		/// <summary>
		/// Over an empty reader, CompilationUnit meets only EOF.
		/// </summary>
		public JavaParser() : this(new global::java.io.StringReader(""))
		{
		}

		public JavaParser(global::java.io.Reader stream)
		{
			// Lines and columns start at 1.
			jj_input_stream = new JavaCharStream(stream, 1, 1);
			token_source = new JavaParserTokenManager(jj_input_stream);
			token = new JavaToken();
		}

		public virtual void ReInit(global::java.io.InputStream stream)
		{
			jj_input_stream.ReInit(stream);
			token_source.ReInit(jj_input_stream);
			token = new JavaToken();
			// Drops the cached kind and the lookahead records, so nothing from the previous input
			// is taken for the new one.
			f = -1;
			jj_gen = 0;
			System.Array.Clear(jj_la1, 0, jj_la1.Length);
			System.Array.Clear(jj_2_first, 0, jj_2_first.Length);
		}

		/// <summary>
		/// Derives from System.Exception, not JavaParseException, so jj_3's catch lets it through
		/// to the jj_2_N or generateParseException that started the scan.
		/// </summary>
		private sealed class LookaheadSuccess : System.Exception
		{
		}

		// ---- productions ----

		public void CompilationUnit(ParserResult parserResult)
		{
			// Order: an optional package, then imports, then type declarations that start with
			// abstract, class, final, interface, public or ';', and finally EOF. Any other first
			// token ends the loop and fails at EOF.
			_package = "";
			if (((f != -1) ? f : jj_ntk()) == PACKAGE)
				PackageDeclaration(parserResult);
			else
				jj_la1[1] = jj_gen;
			while (((f != -1) ? f : jj_ntk()) == IMPORT)
				ImportDeclaration(parserResult);
			jj_la1[2] = jj_gen;
			while (true)
			{
				switch ((f != -1) ? f : jj_ntk())
				{
				case ABSTRACT:
				case CLASS:
				case FINAL:
				case INTERFACE:
				case PUBLIC:
				case SEMICOLON:
					TypeDeclaration(parserResult);
					continue;
				}
				break;
			}
			jj_la1[3] = jj_gen;
			jj_consume_token(EOF);
		}

		public void PackageDeclaration(ParserResult parserResult)
		{
			jj_consume_token(PACKAGE);
			_package = Name(null, null, null);
			jj_consume_token(SEMICOLON);
			// The classes of the file's own package are found without an import.
			parserResult.addImport(_package + ".*");
		}

		public void ImportDeclaration(ParserResult parserResult)
		{
			jj_consume_token(IMPORT);
			string name = Name(null, null, null);
			// 'import a.b.*;' records "a.b.*", and 'import a.b.C;' records "a.b.C".
			if (((f != -1) ? f : jj_ntk()) == DOT)
			{
				jj_consume_token(DOT);
				jj_consume_token(STAR);
				name += ".*";
			}
			else
				jj_la1[4] = jj_gen;
			jj_consume_token(SEMICOLON);
			parserResult.addImport(name);
		}

		public void TypeDeclaration(ParserResult parserResult)
		{
			// "pkg." in package pkg; empty in the default package, so a class A there is named
			// "A".
			string prefix = _package.Length == 0 ? "" : _package + ".";
			StringBuffer comment = new StringBuffer();
			// With no limit, the scan reads all the modifiers and needs 'class' after them.
			// Failing that, ';' is an empty declaration and anything else must be modifiers and an
			// interface.
			if (jj_2_10(System.Int32.MaxValue))
			{
				Modifiers(comment);
				UnmodifiedClassDeclaration(prefix, comment, parserResult);
				return;
			}
			switch ((f != -1) ? f : jj_ntk())
			{
			case SEMICOLON:
				jj_consume_token(SEMICOLON);
				break;
			default:
				jj_la1[5] = jj_gen;
				Modifiers(comment);
				UnmodifiedInterfaceDeclaration(prefix, comment, false, parserResult);
				break;
			}
		}

		/// <summary>Reads the modifiers and returns them as bits, bit i for modifierKinds[i].</summary>
		public int Modifiers(StringBuffer comment)
		{
			// E.g. 'public static final' sets bits 0, 4 and 5, giving mask 49. An empty list gives
			// 0, and a repeated modifier just sets its bit again. Inside scans, comment is null
			// and nothing is kept.
			int mask = 0;
			while (true)
			{
				int kind = (f != -1) ? f : jj_ntk();
				int i = System.Array.IndexOf(modifierKinds, kind);
				if (i == -1)
					break;
				updateComment(comment, jj_consume_token(kind));
				mask |= 1 << i;
			}
			jj_la1[0] = jj_gen;
			return mask;
		}

		/// <summary>"class" and what follows the modifiers; prefix is "pkg." or "pkg.Outer$" (null for a local class).</summary>
		public void UnmodifiedClassDeclaration(string prefix, StringBuffer comment, ParserResult parserResult)
		{
			updateComment(comment, jj_consume_token(CLASS));
			// E.g. prefix "pkg." and A give "pkg.A"; a class B nested in it gets prefix "pkg.A$"
			// and becomes "pkg.A$B".
			string name = prefix + jj_consume_token(IDENTIFIER).image;
			if (((f != -1) ? f : jj_ntk()) == EXTENDS)
			{
				jj_consume_token(EXTENDS);
				// Superclass and interface names are read only to get past them, with null buffers
				// and no result.
				Name(null, null, null);
			}
			else
				jj_la1[6] = jj_gen;
			if (((f != -1) ? f : jj_ntk()) == IMPLEMENTS)
			{
				jj_consume_token(IMPLEMENTS);
				NameList(null, null);
			}
			else
				jj_la1[7] = jj_gen;
			// The class's comment is recorded before its members, whose names build on this name.
			addComment(parserResult, name, comment);
			ClassBody(name, parserResult);
		}

		public void ClassBody(string className, ParserResult parserResult)
		{
			jj_consume_token(LBRACE);
			while (((f != -1) ? f : jj_ntk()) != RBRACE)
				ClassBodyDeclaration(className, parserResult);
			jj_la1[8] = jj_gen;
			jj_consume_token(RBRACE);
		}

		public void ClassBodyDeclaration(string className, ParserResult parserResult)
		{
			// Tried in this order: an initializer (two tokens decide), a nested class, a nested
			// interface, a constructor, a method (modifiers, result type, name, '('), and a field
			// when nothing else matches. Constructors are parsed, but nothing of them goes into
			// the result.
			if (jj_2_1(2))
				Initializer();
			else if (jj_2_2(System.Int32.MaxValue))
				NestedDeclaration(className, parserResult);
			else if (jj_2_3(System.Int32.MaxValue))
				NestedDeclaration(className, parserResult);
			else if (jj_2_4(System.Int32.MaxValue))
				ConstructorDeclaration();
			else if (jj_2_5(System.Int32.MaxValue))
				MethodDeclaration(className, false, parserResult);
			else
				FieldDeclaration(className, parserResult);
		}

		/// <summary>A class or interface declared inside another one, named outer$inner.</summary>
		private void NestedDeclaration(string owner, ParserResult parserResult)
		{
			StringBuffer comment = new StringBuffer();
			Modifiers(comment);
			// A class gets its '$' here; an interface adds it itself because it is passed nested =
			// true.
			if (((f != -1) ? f : jj_ntk()) == CLASS)
				UnmodifiedClassDeclaration(owner == null ? null : owner + "$", comment, parserResult);
			else
				UnmodifiedInterfaceDeclaration(owner, comment, true, parserResult);
		}

		/// <summary>"interface" and what follows the modifiers. A nested interface is named owner$name,
		/// a top-level one prefix + name.</summary>
		public void UnmodifiedInterfaceDeclaration(string owner, StringBuffer comment, bool nested, ParserResult parserResult)
		{
			updateComment(comment, jj_consume_token(INTERFACE));
			string name = jj_consume_token(IDENTIFIER).image;
			name = nested ? (owner == null ? null : owner + "$" + name) : owner + name;
			if (((f != -1) ? f : jj_ntk()) == EXTENDS)
			{
				jj_consume_token(EXTENDS);
				NameList(null, null);
			}
			else
				jj_la1[9] = jj_gen;
			addComment(parserResult, name, comment);
			jj_consume_token(LBRACE);
			while (((f != -1) ? f : jj_ntk()) != RBRACE)
			{
				// Interface members: nested types are tried first, then methods, flagged
				// inInterface so they become public abstract, and fields otherwise.
				if (jj_2_6(System.Int32.MaxValue) || jj_2_7(System.Int32.MaxValue))
					NestedDeclaration(name, parserResult);
				else if (jj_2_8(System.Int32.MaxValue))
					MethodDeclaration(name, true, parserResult);
				else
					FieldDeclaration(name, parserResult);
			}
			jj_la1[10] = jj_gen;
			jj_consume_token(RBRACE);
		}

		public void FieldDeclaration(string className, ParserResult parserResult)
		{
			StringBuffer comment = new StringBuffer();
			Modifiers(comment);
			// The type goes into no method name (null), but it can take the declaration's doc
			// comment.
			Type(null, comment, parserResult);
			// Every declarator gets the same comment: 'int a, b;' in pkg.A records it under
			// "pkg.A.a" and under "pkg.A.b".
			addComment(parserResult, className + "." + VariableDeclarator(), comment);
			while (((f != -1) ? f : jj_ntk()) == COMMA)
			{
				jj_consume_token(COMMA);
				addComment(parserResult, className + "." + VariableDeclarator(), comment);
			}
			jj_la1[11] = jj_gen;
			jj_consume_token(SEMICOLON);
		}

		public string VariableDeclarator()
		{
			string name = VariableDeclaratorId(null);
			if (((f != -1) ? f : jj_ntk()) == ASSIGN)
			{
				jj_consume_token(ASSIGN);
				VariableInitializer();
			}
			else
				jj_la1[12] = jj_gen;
			return name;
		}

		/// <summary>The name; each "[]" after it belongs to the type and goes into the method name.</summary>
		public string VariableDeclaratorId(StringBuffer methodName)
		{
			string name = jj_consume_token(IDENTIFIER).image;
			// For a parameter, 'String s[]' writes "[]" after the type text, the same as 'String[]
			// s'.
			while (((f != -1) ? f : jj_ntk()) == LBRACKET)
			{
				jj_consume_token(LBRACKET);
				jj_consume_token(RBRACKET);
				updateMethodName(methodName, "[]");
			}
			jj_la1[13] = jj_gen;
			return name;
		}

		public void VariableInitializer()
		{
			if (((f != -1) ? f : jj_ntk()) == LBRACE)
				ArrayInitializer();
			else
			{
				jj_la1[14] = jj_gen;
				Expression();
			}
		}

		public void ArrayInitializer()
		{
			jj_consume_token(LBRACE);
			// '{}' and '{,}' hold no element.
			int kind = (f != -1) ? f : jj_ntk();
			if (kind != RBRACE && kind != COMMA)
			{
				VariableInitializer();
				// The limit is two tokens: ',' followed by the first token of an element succeeds.
				// In '{1, 2,}' the last ',' is followed by '}', so the scan fails and the trailing
				// comma is taken below.
				while (jj_2_9(2))
				{
					jj_consume_token(COMMA);
					VariableInitializer();
				}
			}
			else
				jj_la1[15] = jj_gen;
			if (((f != -1) ? f : jj_ntk()) == COMMA)
				jj_consume_token(COMMA);
			else
				jj_la1[16] = jj_gen;
			jj_consume_token(RBRACE);
		}

		/// <summary>Records the method under its Method.toString text; the methods of an interface are
		/// public abstract whether written so or not.</summary>
		public void MethodDeclaration(string className, bool inInterface, ParserResult parserResult)
		{
			StringBuffer comment = new StringBuffer();
			StringBuffer methodName = new StringBuffer();
			int mask = Modifiers(comment);
			// Bits 0 and 3 are PUBLIC and ABSTRACT in modifierKinds.
			if (inInterface)
				mask |= 1 << 0 | 1 << 3;
			// Writes the set modifiers in modifierKinds order, using their tokenImage text without
			// quotes, each followed by a space, so 'static public' comes out as "public static ".
			for (int i = 0; i < modifierKinds.Length; i++)
				if ((mask & 1 << i) != 0)
					methodName.append(tokenImage[modifierKinds[i]].Trim('"') + " ");
			ResultType(methodName, comment, parserResult);
			JavaToken name = jj_consume_token(IDENTIFIER);
			updateComment(comment, name);
			// For method m in pkg.C, the name so far reads "<modifiers><result type> pkg.C.m(".
			methodName.append(" " + className + "." + name.image + "(");
			global::java.util.List parameterNames = FormalParameters(methodName, parserResult);
			methodName.append(")");
			// Brackets after the parameter list are taken without being written into the name.
			while (((f != -1) ? f : jj_ntk()) == LBRACKET)
			{
				jj_consume_token(LBRACKET);
				jj_consume_token(RBRACKET);
			}
			jj_la1[17] = jj_gen;
			if (((f != -1) ? f : jj_ntk()) == THROWS)
			{
				jj_consume_token(THROWS);
				// Writes " throws ", then NameList writes the exception names.
				updateMethodName(methodName, " throws ");
				NameList(methodName, parserResult);
			}
			else
				jj_la1[18] = jj_gen;
			if (((f != -1) ? f : jj_ntk()) == LBRACE)
				Block();
			else
			{
				jj_la1[19] = jj_gen;
				jj_consume_token(SEMICOLON);
			}
			// The parameter names and the comment are both keyed by the finished name. Nothing is
			// recorded without a result or an owner name.
			if (parserResult != null && className != null)
			{
				parserResult.addParameterNames(methodName.ToString(), parameterNames);
				addComment(parserResult, methodName.ToString(), comment);
			}
		}

		/// <summary>"(" parameters ")": the types go into the method name, separated by ",", and the
		/// names are returned in order.</summary>
		public global::java.util.List FormalParameters(StringBuffer methodName, ParserResult parserResult)
		{
			global::java.util.List names = new global::java.util.ArrayList();
			jj_consume_token(LPAREN);
			// '()' gives an empty list and "m()". Otherwise the parameter types are joined by ','
			// with no space.
			if (((f != -1) ? f : jj_ntk()) != RPAREN)
			{
				names.add(FormalParameter(methodName, parserResult));
				while (((f != -1) ? f : jj_ntk()) == COMMA)
				{
					jj_consume_token(COMMA);
					updateMethodName(methodName, ",");
					names.add(FormalParameter(methodName, parserResult));
				}
			}
			jj_la1[20] = jj_gen;
			jj_consume_token(RPAREN);
			return names;
		}

		public string FormalParameter(StringBuffer methodName, ParserResult parserResult)
		{
			// 'final' is read but not written into the name.
			if (((f != -1) ? f : jj_ntk()) == FINAL)
				jj_consume_token(FINAL);
			else
				jj_la1[21] = jj_gen;
			// Parameters take no doc comment (null buffer).
			Type(methodName, null, parserResult);
			return VariableDeclaratorId(methodName);
		}

		/// <summary>The doc comment written before the first token of a declaration.</summary>
		private void updateComment(StringBuffer comment, JavaToken token)
		{
			// Only the first doc comment found is kept; once the buffer holds text, later tokens
			// of the declaration add nothing.
			if (comment == null || comment.length() > 0)
				return;
			// specialToken leads from the nearest comment backward, so when two doc comments
			// precede a token, the later one wins.
			for (JavaToken special = token.specialToken; special != null; special = special.specialToken)
				if (special.kind == FORMAL_COMMENT)
				{
					comment.append(special.image);
					return;
				}
		}

		private void updateMethodName(StringBuffer methodName, string text)
		{
			if (methodName != null)
				methodName.append(text);
		}

		private static void addComment(ParserResult parserResult, string name, StringBuffer comment)
		{
			// Names with no doc comment are not recorded.
			if (parserResult != null && name != null && comment.length() > 0)
				parserResult.addComment(name, comment.ToString());
		}

		// ---- the token chain ----

		private int jj_ntk()
		{
			// The next token is lexed only once; later peeks and scans reuse it from the chain.
			if (token.next == null)
				token.next = token_source.getNextToken();
			return f = token.next.kind;
		}

		/// <summary>Takes the next token if it is of the given kind. Inside a lookahead scan a mismatch
		/// only ends the scan, and reaching the scan's limit ends it with success.</summary>
		private JavaToken jj_consume_token(int kind)
		{
			JavaToken old = token;
			token = token.next ?? (token.next = token_source.getNextToken());
			// The cached kind belonged to the token just taken.
			f = -1;
			if (token.kind == kind)
			{
				// Outside scans, each token taken advances jj_gen. Inside a scan, the jj_limit-th
				// token taken ends it as a success.
				if (jj_scanning == 0)
					jj_gen++;
				else if (++jj_scanned == jj_limit)
					throw jj_ls;
				return token;
			}
			// A mismatch leaves the position where it was.
			token = old;
			if (jj_scanning > 0)
			{
				// During generateParseException, a scan that fails right after the error position
				// adds the kind it wanted, once.
				if (jj_rescan != null && old == jj_errorpos && kind >= 0 && !jj_rescan.Contains(kind))
					jj_rescan.Add(kind);
				throw jj_mismatch;
			}
			jj_kind = kind;
			throw generateParseException();
		}

		/// <summary>Runs an expansion as a lookahead scan from the current token; true when it does
		/// not match. The position is left as it was.</summary>
		private bool jj_3(System.Action expansion)
		{
			JavaToken start = token;
			// Saves the outer scan's state, so a nested scan (a jj_3_N calling another) leaves the
			// outer one as it found it.
			int ntk = f, scanned = jj_scanned, limit = jj_limit;
			jj_scanning++;
			jj_scanned = 0;
			jj_limit = jj_la;
			try
			{
				// Returning means the whole expansion matched. A LookaheadSuccess from reaching
				// the limit passes out beyond the catch, after the finally has reset the position.
				expansion();
				return false;
			}
			catch (JavaParseException)
			{
				return true;
			}
			finally
			{
				token = start;
				f = ntk;
				jj_scanning--;
				jj_scanned = scanned;
				jj_limit = limit;
			}
		}

		private void jj_save(int index, int xla)
		{
			// generateParseException reads these back; choice N uses slot N-1.
			jj_2_gen[index] = jj_gen;
			jj_2_first[index] = token;
			jj_2_la[index] = xla;
		}

		/// <summary>The error at the token after the current one, with the kinds that were expected
		/// there: the one a consume asked for, and those the lookaheads tried there asked for.</summary>
		public JavaParseException generateParseException()
		{
			jj_rescan = new System.Collections.Generic.List<int>();
			if (jj_kind >= 0)
				jj_rescan.Add(jj_kind);
			jj_kind = -1;
			// The error is at the token after this one.
			JavaToken errorPos = jj_errorpos = token;
			for (int i = 0; i < jj_2_first.Length; i++)
			{
				// Only lookaheads tried at this token, with no token taken since, are rerun. E.g.
				// in '{1 2}' the failed jj_2_9 after '1' reruns and adds ',' to the '}' that the
				// consume wanted.
				if (jj_2_first[i] != errorPos || jj_2_gen[i] != jj_gen)
					continue;
				jj_la = jj_2_la[i];
				try
				{
					jj_3s[i](this);
				}
				catch (LookaheadSuccess)
				{
				}
			}
			// Each kind becomes a one-token sequence, so the message lists the tokens as
			// alternatives.
			int[][] expected = new int[jj_rescan.Count][];
			for (int i = 0; i < expected.Length; i++)
				expected[i] = new int[] { jj_rescan[i] };
			// Set back to null so that later scans stop collecting.
			jj_rescan = null;
			return new JavaParseException(token, expected, tokenImage);
		}

		// ---- lookahead: each jj_3_N scans the expansion that choice N looks ahead for ----

		private static readonly System.Func<JavaParser, bool>[] jj_3s =
		{
			p => p.jj_3_1(), p => p.jj_3_2(), p => p.jj_3_3(), p => p.jj_3_4(), p => p.jj_3_5(), p => p.jj_3_6(), p => p.jj_3_7(), p => p.jj_3_8(),
			p => p.jj_3_9(), p => p.jj_3_10(), p => p.jj_3_11(), p => p.jj_3_12(), p => p.jj_3_13(), p => p.jj_3_14(), p => p.jj_3_15(),
			p => p.jj_3_16(), p => p.jj_3_17(), p => p.jj_3_18(), p => p.jj_3_19(), p => p.jj_3_20(), p => p.jj_3_21(), p => p.jj_3_22(),
			p => p.jj_3_23(), p => p.jj_3_24(), p => p.jj_3_25(), p => p.jj_3_26(), p => p.jj_3_27(), p => p.jj_3_28(), p => p.jj_3_29(),
		};

		/// <summary>
		/// Entry i of jj_3s calls jj_3_(i+1); the 29 entries match the 29 lookahead slots. Each
		/// jj_3_N returns true when its expansion does not match.
		/// </summary>
		private bool jj_3_1() { return jj_3(delegate { Initializer(); }); }
		private bool jj_3_2() { return jj_3(delegate { Modifiers(null); jj_consume_token(CLASS); }); }
		private bool jj_3_3() { return jj_3(delegate { Modifiers(null); jj_consume_token(INTERFACE); }); }
		/// <summary>
		/// Constructor shape: at most one of public, protected or private, then a name and '('.
		/// </summary>
		private bool jj_3_4()
		{
			return jj_3(delegate
			{
				int kind = (f != -1) ? f : jj_ntk();
				if (kind == PUBLIC || kind == PROTECTED || kind == PRIVATE)
					jj_consume_token(kind);
				jj_consume_token(IDENTIFIER);
				jj_consume_token(LPAREN);
			});
		}
		private bool jj_3_5() { return jj_3(MethodDeclarationLookahead); }
		/// <summary>
		/// Interface bodies reuse the nested class and nested interface scans of choices 2 and 3.
		/// </summary>
		private bool jj_3_6() { return jj_3_2(); }
		private bool jj_3_7() { return jj_3_3(); }
		private bool jj_3_8() { return jj_3(MethodDeclarationLookahead); }
		private bool jj_3_9() { return jj_3(delegate { jj_consume_token(COMMA); VariableInitializer(); }); }
		private bool jj_3_10() { return jj_3(delegate { Modifiers(null); jj_consume_token(CLASS); }); }
		private bool jj_3_11() { return jj_3(ExplicitConstructorInvocation); }
		private bool jj_3_12() { return jj_3(delegate { PrimaryExpression(); jj_consume_token(DOT); }); }
		private bool jj_3_13() { return jj_3(delegate { jj_consume_token(THIS); Arguments(); jj_consume_token(SEMICOLON); }); }
		private bool jj_3_14() { return jj_3(delegate { jj_consume_token(DOT); jj_consume_token(IDENTIFIER); }); }
		private bool jj_3_15() { return jj_3(CastLookahead); }
		private bool jj_3_16() { return jj_3(delegate { jj_consume_token(LPAREN); PrimitiveType(null, null); }); }
		private bool jj_3_17() { return jj_3(delegate { jj_consume_token(LPAREN); Name(null, null, null); jj_consume_token(LBRACKET); }); }
		private bool jj_3_18() { return jj_3(delegate { jj_consume_token(LPAREN); PrimitiveType(null, null); }); }
		private bool jj_3_19() { return jj_3(PrimarySuffix); }
		private bool jj_3_20() { return jj_3(delegate { ResultType(null, null, null); jj_consume_token(DOT); jj_consume_token(CLASS); }); }
		private bool jj_3_21() { return jj_3(delegate { jj_consume_token(DOT); jj_consume_token(THIS); }); }
		private bool jj_3_22() { return jj_3(delegate { jj_consume_token(DOT); AllocationExpression(); }); }
		private bool jj_3_23() { return jj_3(delegate { jj_consume_token(NEW); PrimitiveType(null, null); }); }
		private bool jj_3_24() { return jj_3(delegate { jj_consume_token(LBRACKET); Expression(); jj_consume_token(RBRACKET); }); }
		private bool jj_3_25() { return jj_3(delegate { jj_consume_token(LBRACKET); jj_consume_token(RBRACKET); }); }
		private bool jj_3_26() { return jj_3_24(); }
		private bool jj_3_27() { return jj_3(LabeledStatement); }
		private bool jj_3_28() { return jj_3(LocalVariableLookahead); }
		private bool jj_3_29() { return jj_3(LocalVariableLookahead); }

		private void MethodDeclarationLookahead()
		{
			Modifiers(null);
			ResultType(null, null, null);
			jj_consume_token(IDENTIFIER);
			jj_consume_token(LPAREN);
		}

		/// <summary>
		/// Scans an optional 'final', a type and a name.
		/// </summary>
		private void LocalVariableLookahead()
		{
			if (((f != -1) ? f : jj_ntk()) == FINAL)
				jj_consume_token(FINAL);
			Type(null, null, null);
			jj_consume_token(IDENTIFIER);
		}

		/// <summary>
		/// Each jj_2_N sets the scan limit and returns whether choice N's expansion matches from
		/// the current token, with reaching the limit counting as a match. Matched or not, it
		/// records the try in slot N-1 for error messages.
		/// </summary>
		private bool jj_2_18(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try { return !jj_3_18(); }
			catch (JavaParser.LookaheadSuccess) { return true; }
			finally { jj_save(17, xla); }
		}

		private bool jj_2_19(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try { return !jj_3_19(); }
			catch (JavaParser.LookaheadSuccess) { return true; }
			finally { jj_save(18, xla); }
		}

		private bool jj_2_20(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try { return !jj_3_20(); }
			catch (JavaParser.LookaheadSuccess) { return true; }
			finally { jj_save(19, xla); }
		}

		private bool jj_2_21(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try { return !jj_3_21(); }
			catch (JavaParser.LookaheadSuccess) { return true; }
			finally { jj_save(20, xla); }
		}

		private bool jj_2_22(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try { return !jj_3_22(); }
			catch (JavaParser.LookaheadSuccess) { return true; }
			finally { jj_save(21, xla); }
		}

		private bool jj_2_23(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try { return !jj_3_23(); }
			catch (JavaParser.LookaheadSuccess) { return true; }
			finally { jj_save(22, xla); }
		}

		private bool jj_2_24(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try { return !jj_3_24(); }
			catch (JavaParser.LookaheadSuccess) { return true; }
			finally { jj_save(23, xla); }
		}

		private bool jj_2_25(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try { return !jj_3_25(); }
			catch (JavaParser.LookaheadSuccess) { return true; }
			finally { jj_save(24, xla); }
		}

		private bool jj_2_26(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try { return !jj_3_26(); }
			catch (JavaParser.LookaheadSuccess) { return true; }
			finally { jj_save(25, xla); }
		}

		private bool jj_2_27(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try { return !jj_3_27(); }
			catch (JavaParser.LookaheadSuccess) { return true; }
			finally { jj_save(26, xla); }
		}

		private bool jj_2_28(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try { return !jj_3_28(); }
			catch (JavaParser.LookaheadSuccess) { return true; }
			finally { jj_save(27, xla); }
		}

		/// <summary>
		/// Slot 28 is the last of the 29 record slots.
		/// </summary>
		private bool jj_2_29(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try { return !jj_3_29(); }
			catch (JavaParser.LookaheadSuccess) { return true; }
			finally { jj_save(28, xla); }
		}
	}
}
