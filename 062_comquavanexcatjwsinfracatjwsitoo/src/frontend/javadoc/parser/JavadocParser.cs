/*
 * Parses one comment from a token stream into a CommentResult. javadocComment takes a kind 6
 * token, a description made of kind 15 token images joined by single spaces, a run of tags, a
 * closing sequence ending in a kind 7 token, and then a kind 0 token. Tokens come lazily from
 * JavadocParserTokenManager and are kept in a singly linked list that starts at token, so
 * consuming and lookahead both read the same chain. When one token cannot decide the next step,
 * jj_2_1 to jj_2_3 run jj_3_1 to jj_3_3 ahead over that chain without consuming anything, and
 * jj_save records each scan so that jj_rescan_token can replay it. jj_ntkKind, jj_gen and jj_la1
 * are shared by every rule method, and each rule method updates them as it moves through the
 * input.
 */
using System;
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.javadoc.parser
{
	using Token = com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser.JavaToken;
	using SimpleCharStream = com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser.JavaCharStream;
	using TokenMgrError = com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser.JavaTokenMgrError;
	
	using VJBase = com.ms.vjsharp.cor.VJBase;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlags;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfaces;
	using JavaThrownExceptions = com.ms.vjsharp.cor.JavaThrownExceptions;
	
	using com.ms.vjsharp.lang;
	
	using global::java.io;
	using global::java.lang;
	using global::java.util;
	
	[JavaInterfaces("2;com/quavanex/catjwsinfra/catjwsitools/frontend/javadoc/parser/IJavadocParser;com/quavanex/catjwsinfra/catjwsitools/frontend/javadoc/parser/JavadocParserConstants;")]
	public partial class JavadocParser:IJavadocParser, JavadocParserConstants
	{
		/// <summary>
		/// Supplies a new token whenever the chain runs out; it is set by the constructors and by
		/// ReInit.
		/// </summary>
		public JavadocParserTokenManager token_source;
		[JavaFlags(0)]
		public SimpleCharStream jj_input_stream;
		/// <summary>
		/// token is the last consumed token, and its next links hold tokens already fetched ahead.
		/// jj_nt holds the token that jj_ntk peeked.
		/// </summary>
		public Token token, jj_nt;
		/// <summary>
		/// Holds the kind of the token after token, or -1 when it is not yet known. Every advance
		/// resets it so that jj_ntk reads the kind again.
		/// </summary>
		private int jj_ntkKind;
		/// <summary>
		/// During a scan, jj_scanpos is the token matched so far and jj_lastpos is the farthest
		/// token reached. They differ only after the scan backs up to try another alternative.
		/// </summary>
		private Token jj_scanpos, jj_lastpos;
		/// <summary>
		/// Remaining lookahead budget, lowered by one each time a scan steps past jj_lastpos.
		/// </summary>
		private int jj_la;
		public bool lookingAhead;
		private bool jj_semLA;
		/// <summary>
		/// Counts consumed tokens. It is stamped into jj_la1 and compared with JJCalls.gen to tell
		/// which scan records are stale.
		/// </summary>
		private int jj_gen;
		private readonly int[]jj_la1;
		private static int[] jj_la1_values;
		/// <summary>
		/// Holds one JJCalls chain per lookahead point: index 0, 1 and 2 belong to jj_2_1, jj_2_2
		/// and jj_2_3.
		/// </summary>
		private readonly JavadocParser.JJCalls[] jj_2_rtns;
		/// <summary>
		/// While true, jj_scan_token reports every kind it tries to jj_add_error_token.
		/// </summary>
		private bool jj_rescan;
		/// <summary>
		/// Counts successful consumes toward the next cleanup of JJCalls.first.
		/// </summary>
		private int jj_gc;
		private readonly JavadocParser.LookaheadSuccess jj_ls;
		/// <summary>
		/// Holds the distinct runs of expected kinds; jj_expentry is the run being copied into it.
		/// </summary>
		private global::java.util.Vector jj_expentries;
		private int[]jj_expentry;
		/// <summary>
		/// Holds the kind that jj_consume_token last failed to match.
		/// </summary>
		private int jj_kind;
		/// <summary>
		/// Holds the current run of expected kinds, with jj_endpos entries in use and at most 100.
		/// </summary>
		private int[]jj_lasttokens;
		private int jj_endpos;
		
		/// <summary>
		/// Reads from an empty StringReader, so real input has to come in through ReInit.
		/// </summary>
		[JavaFlags(0)]
		public JavadocParser():this(new StringReader(""))
		{
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/javadoc/parser/ParseException;")]
		[JavaFlags(17)]
		public void  javadocComment(CommentResult result)
		{
			JavadocParser parser = this;
			commentStart();
			body(result);
			tags(result);
			commentEnd();
			// Requires a final kind 0 token; any other token here makes jj_consume_token throw.
			parser.jj_consume_token(0);
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/javadoc/parser/ParseException;")]
		[JavaFlags(17)]
		public void  commentStart()
		{
			JavadocParser parser = this;
			parser.jj_consume_token(6);
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/javadoc/parser/ParseException;")]
		[JavaFlags(17)]
		public void  body(CommentResult result)
		{
			JavadocParser parser = this;
			StringBuffer description = new StringBuffer();
			// Uses the cached next kind when it is known and otherwise peeks it with jj_ntk. Every
			// rule method uses the same idiom.
			int kind = ((jj_ntkKind != ( - 1))?jj_ntkKind:parser.jj_ntk());
			switch (kind)
			{
				
				case 15: 
					// Only a kind 15 token starts a first line. Otherwise the description comes
					// only from moreLines and may be empty.
					firstLine(description);
					break;
				
				default: 
					// Stamps jj_gen into this choice point's jj_la1 slot when the optional part is
					// skipped.
					jj_la1[0] = jj_gen;
					break;
				
			}
			moreLines(description);
			// With a null result the description is still parsed but then discarded.
			if (result != null)
				result.setDescription(description.ToString());
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/javadoc/parser/ParseException;")]
		[JavaFlags(17)]
		public void  firstLine(StringBuffer description)
		{
			JavadocParser parser = this;
			while (true)
			{
				// The loop body runs at least once, so at least one kind 15 token is required.
				// Each later image is preceded by one space; for example, a, b and c give "a b c".
				Token word = parser.jj_consume_token(15);
				if (description.length() > 0)
					description.append(" ");
				description.append(word.image);
				int kind = ((jj_ntkKind != ( - 1))?jj_ntkKind:parser.jj_ntk());
				if (kind != 15)
				{
					jj_la1[1] = jj_gen;
					break;
				}
			}
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/javadoc/parser/ParseException;")]
		[JavaFlags(17)]
		public void  moreLines(StringBuffer description)
		{
			JavadocParser parser = this;
			while (true)
			{
				// A budget of Int32.MaxValue lets jj_3_1 scan the whole pattern. A line is taken
				// only if a kind 4 token, any kind 5 tokens and then a kind 15 or another kind 4
				// follow, so a kind 4 that leads into a tag or the closing sequence is left in
				// place.
				if (parser.jj_2_1(global::System.Int32.MaxValue) == false)
				{
					break;
				}
				nextLine(description);
			}
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/javadoc/parser/ParseException;")]
		[JavaFlags(17)]
		public void  nextLine(StringBuffer description)
		{
			JavadocParser parser = this;
			// The kind 4 and kind 5 tokens are consumed without being added; only kind 15 images
			// reach description.
			parser.jj_consume_token(4);
			while (true)
			{
				int kind = ((jj_ntkKind != ( - 1))?jj_ntkKind:parser.jj_ntk());
				if (kind != 5)
				{
					jj_la1[2] = jj_gen;
					break;
				}
				parser.jj_consume_token(5);
			}
			// line accepts zero words, so a line without words adds nothing to description.
			line(description);
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/javadoc/parser/ParseException;")]
		[JavaFlags(17)]
		public void  line(StringBuffer description)
		{
			JavadocParser parser = this;
			while (true)
			{
				Token word;
				int kind = ((jj_ntkKind != ( - 1))?jj_ntkKind:parser.jj_ntk());
				if (kind != 15)
				{
					jj_la1[3] = jj_gen;
					break;
				}
				// Words from separate lines are joined with the same single space, so line breaks
				// never appear in description.
				word = parser.jj_consume_token(15);
				if (description.length() > 0)
					description.append(" ");
				description.append(word.image);
			}
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/javadoc/parser/ParseException;")]
		[JavaFlags(17)]
		public void  tags(CommentResult result)
		{
			JavadocParser parser = this;
			while (true)
			{
				// jj_3_2 predicts a tag: a kind 4 token, any kind 5 tokens, then one of kinds 8
				// through 14.
				if (parser.jj_2_2(global::System.Int32.MaxValue) == false)
				{
					break;
				}
				tag(result);
			}
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/javadoc/parser/ParseException;")]
		[JavaFlags(17)]
		public void  commentEnd()
		{
			JavadocParser parser = this;
			// The kind 4 token is consumed here only if jj_3_3 sees kind 5 tokens and then kind 7
			// after it. Both paths then share the loop below.
			if (parser.jj_2_3(global::System.Int32.MaxValue))
				parser.jj_consume_token(4);
			while (true)
			{
				int kind = ((jj_ntkKind != ( - 1))?jj_ntkKind:parser.jj_ntk());
				if (kind != 5)
				{
					jj_la1[6] = jj_gen;
					break;
				}
				parser.jj_consume_token(5);
			}
			// Throws from jj_consume_token if something other than kind 7 is left here, for
			// example a kind 4 token followed by a kind 15 after the tags.
			parser.jj_consume_token(7);
		}
		
		[JavaFlags(18)]
		private bool jj_2_1(int xla)
		{
			// Starts both scan cursors at token with a budget of xla. jj_3_1 returns true on a
			// mismatch, so the result is inverted. LookaheadSuccess means the budget ran out while
			// everything matched, which counts as a match. The finally block records the scan even
			// when it throws.
			bool invert = true;
			JavadocParser parser = this;
			jj_la = xla;
			jj_lastpos = jj_scanpos = token;
			try
			{
				return parser.jj_3_1() != invert;
			}
			catch (LookaheadSuccess )
			{
				return true;
			}
			finally
			{
				parser.jj_save(0, xla);
			}
		}
		
		[JavaFlags(18)]
		private bool jj_2_2(int xla)
		{
			// Works like jj_2_1, but for slot 1 using jj_3_2.
			bool invert = true;
			JavadocParser parser = this;
			jj_la = xla;
			jj_lastpos = jj_scanpos = token;
			try
			{
				return parser.jj_3_2() != invert;
			}
			catch (LookaheadSuccess )
			{
				return true;
			}
			finally
			{
				parser.jj_save(1, xla);
			}
		}
		
		[JavaFlags(18)]
		private bool jj_2_3(int xla)
		{
			// Works like jj_2_1, but for slot 2 using jj_3_3.
			bool invert = true;
			JavadocParser parser = this;
			jj_la = xla;
			jj_lastpos = jj_scanpos = token;
			try
			{
				return parser.jj_3_3() != invert;
			}
			catch (LookaheadSuccess )
			{
				return true;
			}
			finally
			{
				parser.jj_save(2, xla);
			}
		}
		
		[JavaFlags(18)]
		private bool jj_3_1()
		{
			// Returns true when the input does not match and false when it does, the same inverted
			// sense that jj_scan_token uses.
			JavadocParser parser = this;
			if (parser.jj_scan_token(4))
				return true;
			Token saved;
			while (true)
			{
				// Saves the cursor before each optional kind 5, so a failed attempt is undone. The
				// loop ends at the first token that is not kind 5.
				saved = jj_scanpos;
				if (parser.jj_scan_token(5))
				{
					jj_scanpos = saved;
					break;
				}
			}
			saved = jj_scanpos;
			// Tries kind 15 first; if that fails, it rewinds and tries kind 4 from the same spot.
			if (parser.jj_scan_token(15))
			{
				jj_scanpos = saved;
				if (parser.jj_scan_token(4))
					return true;
			}
			return false;
		}
		
		[JavaFlags(18)]
		private bool jj_3_3()
		{
			JavadocParser parser = this;
			if (parser.jj_scan_token(4))
				return true;
			while (true)
			{
				Token saved = jj_scanpos;
				if (parser.jj_scan_token(5))
				{
					jj_scanpos = saved;
					break;
				}
			}
			if (parser.jj_scan_token(7))
				return true;
			return false;
		}
		
		[JavaFlags(18)]
		private bool jj_3_2()
		{
			JavadocParser parser = this;
			if (parser.jj_scan_token(4))
				return true;
			Token saved;
			while (true)
			{
				saved = jj_scanpos;
				if (parser.jj_scan_token(5))
				{
					jj_scanpos = saved;
					break;
				}
			}
			saved = jj_scanpos;
			// Tries each of kinds 8 through 14 from the same saved cursor; the scan fails only if
			// all seven fail.
			if (parser.jj_scan_token(8))
			{
				jj_scanpos = saved;
				if (parser.jj_scan_token(9))
				{
					jj_scanpos = saved;
					if (parser.jj_scan_token(10))
					{
						jj_scanpos = saved;
						if (parser.jj_scan_token(11))
						{
							jj_scanpos = saved;
							if (parser.jj_scan_token(12))
							{
								jj_scanpos = saved;
								if (parser.jj_scan_token(13))
								{
									jj_scanpos = saved;
									if (parser.jj_scan_token(14))
										return true;
								}
							}
						}
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// Fills jj_la1_values with seven constants, one per jj_la1 slot.
		/// </summary>
		private static void  jj_la1_0()
		{
			int[] values = new int[7];
			values[0] = 32768;
			values[1] = 32768;
			values[2] = 32;
			values[3] = 32768;
			values[4] = 32;
			values[5] = 32512;
			values[6] = 32;
			jj_la1_values = values;
		}
		
		public JavadocParser(InputStream stream)
		{
			lookingAhead = false;
			int i,j;
			jj_la1 = new int[7];
			jj_2_rtns = new JavadocParser.JJCalls[3];
			jj_rescan = false;
			jj_gc = 0;
			jj_ls = new LookaheadSuccess();
			jj_expentries = new global::java.util.Vector();
			jj_kind = - 1;
			jj_lasttokens = new int[100];
			jj_input_stream = new SimpleCharStream(stream, 1, 1);
			token_source = new JavadocParserTokenManager(jj_input_stream);
			token = new Token();
			jj_ntkKind = - 1;
			jj_gen = 0;
			for (i = 0; i < 7; i++)
				jj_la1[i] = - 1;
			for (j = 0; j < jj_2_rtns.Length; j++)
				jj_2_rtns[j] = new JJCalls();
		}
		
		/// <summary>
		/// Restores the initial parse state while reusing the existing char stream and token
		/// manager.
		/// </summary>
		public virtual void  ReInit(InputStream stream)
		{
			jj_input_stream.ReInit(stream, 1, 1);
			token_source.ReInit(jj_input_stream);
			token = new Token();
			jj_ntkKind = - 1;
			jj_gen = 0;
			for (int i = 0; i < 7; i++)
				jj_la1[i] = - 1;
			for (int j = 0; j < jj_2_rtns.Length; j++)
				jj_2_rtns[j] = new JJCalls();
		}
		
		public JavadocParser(Reader stream)
		{
			lookingAhead = false;
			int i,j;
			jj_la1 = new int[7];
			jj_2_rtns = new JavadocParser.JJCalls[3];
			jj_rescan = false;
			jj_gc = 0;
			jj_ls = new LookaheadSuccess();
			jj_expentries = new global::java.util.Vector();
			jj_kind = - 1;
			jj_lasttokens = new int[100];
			jj_input_stream = new SimpleCharStream(stream, 1, 1);
			token_source = new JavadocParserTokenManager(jj_input_stream);
			token = new Token();
			jj_ntkKind = - 1;
			jj_gen = 0;
			for (i = 0; i < 7; i++)
				jj_la1[i] = - 1;
			for (j = 0; j < jj_2_rtns.Length; j++)
				jj_2_rtns[j] = new JJCalls();
		}
		
		public virtual void  ReInit(Reader stream)
		{
			jj_input_stream.ReInit(stream, 1, 1);
			token_source.ReInit(jj_input_stream);
			token = new Token();
			jj_ntkKind = - 1;
			jj_gen = 0;
			for (int i = 0; i < 7; i++)
				jj_la1[i] = - 1;
			for (int j = 0; j < jj_2_rtns.Length; j++)
				jj_2_rtns[j] = new JJCalls();
		}
		
		/// <summary>
		/// Uses tm directly and leaves jj_input_stream unset.
		/// </summary>
		public JavadocParser(JavadocParserTokenManager tm)
		{
			lookingAhead = false;
			int i,j;
			jj_la1 = new int[7];
			jj_2_rtns = new JavadocParser.JJCalls[3];
			jj_rescan = false;
			jj_gc = 0;
			jj_ls = new LookaheadSuccess();
			jj_expentries = new global::java.util.Vector();
			jj_kind = - 1;
			jj_lasttokens = new int[100];
			token_source = tm;
			token = new Token();
			jj_ntkKind = - 1;
			jj_gen = 0;
			for (i = 0; i < 7; i++)
				jj_la1[i] = - 1;
			for (j = 0; j < jj_2_rtns.Length; j++)
				jj_2_rtns[j] = new JJCalls();
		}
		
		/// <summary>
		/// Swaps in tm and restarts the token chain without touching jj_input_stream.
		/// </summary>
		public virtual void  ReInit(JavadocParserTokenManager tm)
		{
			token_source = tm;
			token = new Token();
			jj_ntkKind = - 1;
			jj_gen = 0;
			for (int i = 0; i < 7; i++)
				jj_la1[i] = - 1;
			for (int j = 0; j < jj_2_rtns.Length; j++)
				jj_2_rtns[j] = new JJCalls();
		}
		
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/javadoc/parser/ParseException;")]
		[JavaFlags(18)]
		private Token jj_consume_token(int kind)
		{
			Token previous;
			// Reuses a token already fetched by lookahead before asking token_source, so scanned
			// tokens are consumed rather than read twice.
			if ((previous = token).next != null)
				token = token.next;
			else
				token = token.next = token_source.getNextToken();
			jj_ntkKind = - 1;
			if (token.kind == kind)
			{
				jj_gen++;
				int i;
				// On every 101st successful consume, clears first on each JJCalls whose gen is
				// below jj_gen, so those records stop referencing tokens behind the current
				// position.
				if (((jj_gc += 1) > 100))
				{
					jj_gc = 0;
					JavadocParser.JJCalls calls;
					for (i = 0; i < jj_2_rtns.Length; i++)
					{
						calls = jj_2_rtns[i];
						for (; calls != null; calls = calls.next)
						{
							if (calls.gen < jj_gen)
								calls.first = null;
						}
					}
				}
				return token;
			}
			// On a mismatch, restores token so the failed token stays next, and stores the
			// expected kind in jj_kind before throwing what generateParseException returns.
			token = previous;
			jj_kind = kind;
			throw generateParseException();
		}
		
		[JavaFlags(18)]
		private bool jj_scan_token(int kind)
		{
			JavadocParser parser = this;
			// At the frontier the scan spends one unit of budget and fetches or follows the next
			// link. Behind the frontier it only follows links it has already walked.
			if ((jj_scanpos == jj_lastpos))
			{
				jj_la --;
				if (jj_scanpos.next == null)
					jj_lastpos = jj_scanpos = jj_scanpos.next = token_source.getNextToken();
				else
					jj_lastpos = jj_scanpos = jj_scanpos.next;
			}
			else
			{
				jj_scanpos = jj_scanpos.next;
			}
			// In rescan mode, counts the steps from token to jj_scanpos and reports kind at that
			// position; the second token after token gives position 2.
			if (jj_rescan)
			{
				int position = 0;
				Token current = token;
				for (; current != null && (current != jj_scanpos); current = current.next)
					position++;
				if (current != null)
					parser.jj_add_error_token(kind, position);
			}
			if (jj_scanpos.kind != kind)
				return true;
			// A match that uses up the budget at the frontier throws the shared jj_ls, which ends
			// the whole scan as a success.
			if (jj_la == 0 && (jj_scanpos == jj_lastpos))
				throw jj_ls;
			return false;
		}
		
		[JavaFlags(17)]
		public Token getNextToken()
		{
			if (token.next != null)
				token = token.next;
			else
				token = token.next = token_source.getNextToken();
			jj_ntkKind = - 1;
			jj_gen++;
			return token;
		}
		
		[JavaFlags(17)]
		public Token getToken(int index)
		{
			Token current = (!lookingAhead)?token:jj_scanpos;
			for (int i = 0; i < index; i++)
			{
				if (current.next != null)
					current = current.next;
				else
					current = current.next = token_source.getNextToken();
			}
			return current;
		}
		
		[JavaFlags(18)]
		private int jj_ntk()
		{
			if ((jj_nt = token.next) == null)
				return jj_ntkKind = (token.next = token_source.getNextToken()).kind;
			else
				return jj_ntkKind = jj_nt.kind;
		}
		
		private void  jj_add_error_token(int kind, int pos)
		{
			// Drops positions of 100 or more, since jj_lasttokens holds 100 entries.
			if (pos >= 100)
				return ;
			// A kind one step past the current run extends it; for example, jj_endpos 2 with pos 3
			// stores kind at index 2 and sets jj_endpos to 3.
			if (pos == jj_endpos + 1)
			{
				int[] lastTokens = jj_lasttokens;
				int end;
				jj_endpos = (end = jj_endpos) + 1;
				lastTokens[end] = kind;
				return ;
			}
			// Otherwise the finished run is copied and added unless an equal run is already
			// stored. A new run then ends at pos with kind, keeping the old entries before it. If
			// jj_endpos is 0 and pos is not 1, nothing is recorded.
			if (jj_endpos != 0)
			{
				int i;
				bool exists;
				jj_expentry = new int[jj_endpos];
				for (i = 0; i < jj_endpos; i++)
					jj_expentry[i] = jj_lasttokens[i];
				exists = false;
				global::java.util.Enumeration entries = jj_expentries.elements();
				while (entries.hasMoreElements())
				{
					int[] entry = (int[]) entries.nextElement();
					if (entry.Length == jj_expentry.Length)
					{
						exists = true;
						for (int j = 0; j < jj_expentry.Length; j++)
						{
							if (entry[j] != jj_expentry[j])
							{
								exists = false;
								break;
							}
						}
						if (exists)
						{
							break;
						}
					}
				}
				if (!exists)
					jj_expentries.addElement(jj_expentry);
				if (pos != 0)
					jj_lasttokens[(jj_endpos = pos) - 1] = kind;
			}
		}
		
		[JavaFlags(17)]
		public void  enable_tracing()
		{
		}
		
		[JavaFlags(17)]
		public void  disable_tracing()
		{
		}
		
		[JavaFlags(18)]
		private void  jj_rescan_token()
		{
			// Replays each recorded scan whose gen is above jj_gen, from its saved first token and
			// budget, with jj_rescan set so every kind tried is reported. The scan results are
			// ignored. The do-while reads calls before testing it, which relies on every slot
			// holding a JJCalls, as the constructors and ReInit ensure.
			JavadocParser parser = this;
			jj_rescan = true;
			for (int i = 0; i < 3; i++)
			{
				JavadocParser.JJCalls calls = jj_2_rtns[i];
				do
				{
					if (calls.gen > jj_gen)
					{
						jj_la = calls.arg;
						jj_lastpos = jj_scanpos = calls.first;
						switch (i)
						{
							
							case 0: 
								parser.jj_3_1();
								break;
							
							case 1: 
								parser.jj_3_2();
								break;
							
							case 2: 
								parser.jj_3_3();
								break;
							}
					}
					calls = calls.next;
				}
				while (calls != null)
					;
			}
			jj_rescan = false;
		}
		
		[JavaFlags(18)]
		private void  jj_save(int index, int xla)
		{
			// Reuses the first record in the chain whose gen is not above jj_gen, or appends a new
			// one if all are newer.
			JavadocParser.JJCalls calls = jj_2_rtns[index];
			for (; calls.gen > jj_gen; calls = calls.next)
			{
				if (calls.next == null)
				{
					calls = calls.next = new JJCalls();
					break;
				}
			}
			// xla - jj_la is how far the scan reached past its start, so jj_gen 10 and a reach of
			// 3 give 13. With xla at Int32.MaxValue the sum wraps under C#'s default unchecked
			// arithmetic, and subtracting jj_la wraps it back to 13.
			calls.gen = jj_gen + xla - jj_la;
			calls.first = token;
			calls.arg = xla;
		}
		[JavaFlags(0x408004)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual global::System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(0x408001)]
		public override global::System.String ToString()
		{
			// Text comes from ObjectImpl.jloToString rather than from the .NET default.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Ends a scan early: jj_scan_token throws the single instance jj_ls, and jj_2_1 to jj_2_3
		/// catch it as a match.
		/// </summary>
		[JavaFlags(58)]
		private sealed class LookaheadSuccess:global::java.lang.Error
		{
			[JavaFlags(2)]
			public LookaheadSuccess()
			{
			}

			[JavaFlags(0x408004)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public override global::System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}

		/// <summary>
		/// Records one past scan, linked per slot through next. first is the starting token, arg is
		/// the budget, and gen is the jj_gen reached. jj_save, jj_rescan_token and
		/// jj_consume_token's cleanup all read these records.
		/// </summary>
		[JavaFlags(56)]
		public sealed class JJCalls
		{
			[JavaFlags(0)]
			public int gen;
			[JavaFlags(0)]
			public Token first;
			[JavaFlags(0)]
			public int arg;
			[JavaFlags(0)]
			public JavadocParser.JJCalls next;

			[JavaFlags(0)]
			public JJCalls()
			{
			}

			[JavaFlags(0x408004)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public global::System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(0x408001)]
			public override global::System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}
