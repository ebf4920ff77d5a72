/*
 * Splits Javadoc comment text into tokens for a generated parser, in one of two lexical states. In
 * state 0, nextToken-style callers start at jjMoveStringLiteralDfa0_0, which follows fixed literal
 * spellings one character at a time with a bitmask of still-possible token kinds, handing off to
 * the NFA (jjMoveNfa_0) once no literal can match. State 1 goes straight to its NFA. The
 * jjCheckNAdd family, jjrounds and jjround together build a de-duplicated list of NFA states.
 * Match results live in jjmatchedKind and jjmatchedPos, and jjFillToken turns them into a Token.
 */
using System;
using com.ms.vjsharp.cor;
using System.IO;
using com.ms.vjsharp;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.javadoc.parser
{
	using Token = com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser.JavaToken;
	using SimpleCharStream = com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser.JavaCharStream;
	using TokenMgrError = com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser.JavaTokenMgrError;
	/**
	 * Token Manager.
	 */
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/frontend/javadoc/parser/JavadocParserConstants;")]
	public partial class JavadocParserTokenManager : JavadocParserConstants
	{

		/// <summary>
		/// Defaults to standard output; replaced through setDebugStream.
		/// </summary>
		public global::java.io.PrintStream debugStream = global::java.lang.System.@out;
		[JavaFlags(0x18)]
		public static readonly long[] jjbitVec0;
		[JavaFlags(0x18)]
		public static readonly int[] jjnextStates;
		public static readonly string[] jjstrLiteralImages;
		public static readonly string[] lexStateNames;
		public static readonly int[] jjnewLexState;
		[JavaFlags(0x18)]
		public static readonly long[] jjtoToken;
		[JavaFlags(0x18)]
		public static readonly long[] jjtoSkip;
		[JavaFlags(4)]
		public SimpleCharStream input_stream;
		/// <summary>
		/// One round stamp per NFA state (56 states); a state whose stamp equals jjround is already
		/// queued for this round.
		/// </summary>
		private readonly int[] jjrounds = new int[56];
		/// <summary>
		/// Sized for twice the 56 NFA states; jjnewStateCnt is the next free slot.
		/// </summary>
		private readonly int[] jjstateSet = new int[2 * 56];
		[JavaFlags(4)]
		public char curChar;
		[JavaFlags(0)]
		public int curLexState = 0;
		[JavaFlags(0)]
		public int defaultLexState = 0;
		[JavaFlags(0)]
		public int jjnewStateCnt;
		[JavaFlags(0)]
		public int jjround;
		[JavaFlags(0)]
		public int jjmatchedPos;
		[JavaFlags(0)]
		public int jjmatchedKind;

		public virtual void setDebugStream(global::java.io.PrintStream ds)
		{ debugStream = ds; }

		[JavaFlags(0x12)]
		private int jjMoveStringLiteralDfa0_1()
		{
			// Lexical state 1 has no literal-string path, so matching starts directly in the NFA
			// at state 39 with no characters consumed.
			return jjMoveNfa_1(39, 0);
		}

		[JavaFlags(0x12)]
		private void jjCheckNAdd(int state)
		{
			// Adding a state only once per round keeps jjstateSet from overflowing and avoids
			// duplicate work; the stamp records that it is queued.
			if (jjrounds[state] != jjround)
			{
				jjstateSet[jjnewStateCnt++] = state;
				jjrounds[state] = jjround;
			}
		}
		[JavaFlags(0x12)]
		private void jjAddStates(int start, int end)
		{
			// Inclusive range with no de-duplication: start 3, end 5 appends jjnextStates[3], [4]
			// and [5]. A do-while always adds at least one entry.
			do {
				jjstateSet[jjnewStateCnt++] = jjnextStates[start];
			} while (start++ != end);
		}
		[JavaFlags(0x12)]
		private void jjCheckNAddTwoStates(int state1, int state2)
		{
			jjCheckNAdd(state1);
			jjCheckNAdd(state2);
		}

		[JavaFlags(0x12)]
		private void jjCheckNAddStates(int start, int end)
		{
			do {
				jjCheckNAdd(jjnextStates[start]);
			} while (start++ != end);
		}
		[JavaFlags(0x12)]
		private void jjCheckNAddStates(int start)
		{
			// Two-entry form of the ranged overload: it queues jjnextStates[start] and
			// jjnextStates[start + 1], each with de-duplication.
			jjCheckNAdd(jjnextStates[start]);
			jjCheckNAdd(jjnextStates[start + 1]);
		}
		[JavaFlags(0x12)]
		private int jjStopStringLiteralDfa_0(int pos, long active0)
		{
			// Called when the literal path fails after pos + 1 characters. It returns the NFA
			// state to resume in, or -1 for none, and may record kind 14 as the fallback match.
			// Bits in active0 mark literal kinds still alive: 0x1f00 covers kinds 8 to 12.
			switch (pos)
			{
				case 0:
					if ((active0 & 0x4L) != 0L)
						return 1;
					if ((active0 & 0x1f00L) != 0L)
					{
						jjmatchedKind = 14;
						return 50;
					}
					return -1;
				case 1:
					if ((active0 & 0x1f00L) != 0L)
					{
						jjmatchedKind = 14;
						jjmatchedPos = 1;
						return 56;
					}
					return -1;
				case 2:
					if ((active0 & 0x1f00L) != 0L)
					{
						jjmatchedKind = 14;
						jjmatchedPos = 2;
						return 56;
					}
					return -1;
				case 3:
					if ((active0 & 0x1f00L) != 0L)
					{
						jjmatchedKind = 14;
						jjmatchedPos = 3;
						return 56;
					}
					return -1;
				case 4:
					if ((active0 & 0x1f00L) != 0L)
					{
						jjmatchedKind = 14;
						jjmatchedPos = 4;
						return 56;
					}
					return -1;
				case 5:
					if ((active0 & 0x1e00L) != 0L)
					{
						jjmatchedKind = 14;
						jjmatchedPos = 5;
						return 56;
					}
					// At pos 5 only kind 8 can have just completed, so the NFA continues from
					// state 56 without recording kind 14.
					if ((active0 & 0x100L) != 0L)
						return 56;
					return -1;
				case 6:
					if ((active0 & 0xc00L) != 0L)
						return 56;
					if ((active0 & 0x1200L) != 0L)
					{
						jjmatchedKind = 14;
						jjmatchedPos = 6;
						return 56;
					}
					return -1;
				case 7:
					if ((active0 & 0x200L) != 0L)
						return 56;
					if ((active0 & 0x1000L) != 0L)
					{
						jjmatchedKind = 14;
						jjmatchedPos = 7;
						return 56;
					}
					return -1;
				case 8:
					if ((active0 & 0x1000L) != 0L)
					{
						jjmatchedKind = 14;
						jjmatchedPos = 8;
						return 56;
					}
					return -1;
				default:
					return -1;
			}
		}
		[JavaFlags(0x12)]
		private int jjStartNfa_0(int pos, long active0)
		{
			// Resumes in the NFA with the state chosen above and pos + 1 characters already
			// consumed.
			return jjMoveNfa_0(jjStopStringLiteralDfa_0(pos, active0), pos + 1);
		}

		[JavaFlags(0x12)]
		private int jjStopAtPos(int pos, int kind)
		{
			jjmatchedKind = kind;
			jjmatchedPos = pos;
			// Return value counts consumed characters, one past the last matched index.
			return pos + 1;
		}

		[JavaFlags(0x12)]
		private int jjStartNfaWithStates_0(int pos, int kind, int state)
		{
			// The match is recorded before reading on, so if input ends here the literal still
			// stands as the result.
			jjmatchedKind = kind;
			jjmatchedPos = pos;
			try
			{
				curChar = input_stream.readChar();
			}
			catch (global::java.io.IOException e)
			{
				// A read failure ends the scan; the recorded kind and position are kept.
				return pos + 1;
			}
			return jjMoveNfa_0(state, pos + 1);
		}
		[JavaFlags(0x12)]
		private int jjMoveStringLiteralDfa0_0()
		{
			// Dispatch on the first character code. Two of them start literal spellings; one also
			// records kind 5 as a single-character match before trying for the longer kind 7.
			switch (curChar)
			{
				case (char)13:
					return jjStartNfaWithStates_0(0, 2, 1);
				case (char)42:
					jjmatchedKind = 5;
					return jjMoveStringLiteralDfa1_0(0x80L);
				case (char)64:
					return jjMoveStringLiteralDfa1_0(0x1f00L);
				default:
					// Any other first character is left to the NFA from state 0.
					return jjMoveNfa_0(0, 0);
			}
		}
		[JavaFlags(0x12)]
		private int jjMoveStringLiteralDfa1_0(long active0)
		{
			// Each DfaN step reads one more character. On an IOException it calls
			// jjStopStringLiteralDfa_0 only for its side effect of setting jjmatchedKind, and
			// returns the number of characters consumed.
			try { curChar = input_stream.readChar(); }
			catch (global::java.io.IOException e)
			{
				jjStopStringLiteralDfa_0(0, active0);
				return 1;
			}
			switch (curChar)
			{
				case (char)47:
					if ((active0 & 0x80L) != 0L)
						return jjStopAtPos(1, 7);
					break;
				case (char)67:
					// Passing a narrower mask splits the candidates: if active0 is 0x1f00 and the
					// next code is 114, only 0x600 (kinds 9 and 10) stays alive for step 2.
					return jjMoveStringLiteralDfa2_0(active0, 0x1000L);
				case (char)112:
					return jjMoveStringLiteralDfa2_0(active0, 0x100L);
				case (char)114:
					return jjMoveStringLiteralDfa2_0(active0, 0x600L);
				case (char)116:
					return jjMoveStringLiteralDfa2_0(active0, 0x800L);
				default:
					break;
			}
			// No literal continues with this character, so the NFA decides using what the first
			// character allowed.
			return jjStartNfa_0(0, active0);
		}
		[JavaFlags(0x12)]
		private int jjMoveStringLiteralDfa2_0(long old0, long active0)
		{
			// Intersects the candidates with those allowed by the last character. If none survive,
			// the NFA resumes one position back, using the older mask.
			if (((active0 &= old0)) == 0L)
				return jjStartNfa_0(0, old0);
			try { curChar = input_stream.readChar(); }
			catch (global::java.io.IOException e)
			{
				jjStopStringLiteralDfa_0(1, active0);
				return 2;
			}
			switch (curChar)
			{
				case (char)65:
					return jjMoveStringLiteralDfa3_0(active0, 0x1000L);
				case (char)97:
					return jjMoveStringLiteralDfa3_0(active0, 0x100L);
				case (char)101:
					return jjMoveStringLiteralDfa3_0(active0, 0x600L);
				case (char)104:
					return jjMoveStringLiteralDfa3_0(active0, 0x800L);
				default:
					break;
			}
			return jjStartNfa_0(1, active0);
		}
		[JavaFlags(0x12)]
		private int jjMoveStringLiteralDfa3_0(long old0, long active0)
		{
			if (((active0 &= old0)) == 0L)
				return jjStartNfa_0(1, old0);
			try { curChar = input_stream.readChar(); }
			catch (global::java.io.IOException e)
			{
				jjStopStringLiteralDfa_0(2, active0);
				return 3;
			}
			switch (curChar)
			{
				case (char)65:
					return jjMoveStringLiteralDfa4_0(active0, 0x1000L);
				case (char)112:
					return jjMoveStringLiteralDfa4_0(active0, 0x200L);
				case (char)114:
					return jjMoveStringLiteralDfa4_0(active0, 0x900L);
				case (char)116:
					return jjMoveStringLiteralDfa4_0(active0, 0x400L);
				default:
					break;
			}
			return jjStartNfa_0(2, active0);
		}
		[JavaFlags(0x12)]
		private int jjMoveStringLiteralDfa4_0(long old0, long active0)
		{
			if (((active0 &= old0)) == 0L)
				return jjStartNfa_0(2, old0);
			try { curChar = input_stream.readChar(); }
			catch (global::java.io.IOException e)
			{
				jjStopStringLiteralDfa_0(3, active0);
				return 4;
			}
			switch (curChar)
			{
				case (char)50:
					return jjMoveStringLiteralDfa5_0(active0, 0x1000L);
				case (char)97:
					return jjMoveStringLiteralDfa5_0(active0, 0x100L);
				case (char)108:
					return jjMoveStringLiteralDfa5_0(active0, 0x200L);
				case (char)111:
					return jjMoveStringLiteralDfa5_0(active0, 0x800L);
				case (char)117:
					return jjMoveStringLiteralDfa5_0(active0, 0x400L);
				default:
					break;
			}
			return jjStartNfa_0(3, active0);
		}
		[JavaFlags(0x12)]
		private int jjMoveStringLiteralDfa5_0(long old0, long active0)
		{
			if (((active0 &= old0)) == 0L)
				return jjStartNfa_0(3, old0);
			try { curChar = input_stream.readChar(); }
			catch (global::java.io.IOException e)
			{
				jjStopStringLiteralDfa_0(4, active0);
				return 5;
			}
			switch (curChar)
			{
				case (char)76:
					return jjMoveStringLiteralDfa6_0(active0, 0x1000L);
				case (char)105:
					return jjMoveStringLiteralDfa6_0(active0, 0x200L);
				case (char)109:
					if ((active0 & 0x100L) != 0L)
						return jjStartNfaWithStates_0(5, 8, 56);
					break;
				case (char)114:
					return jjMoveStringLiteralDfa6_0(active0, 0x400L);
				case (char)119:
					return jjMoveStringLiteralDfa6_0(active0, 0x800L);
				default:
					break;
			}
			return jjStartNfa_0(4, active0);
		}
		[JavaFlags(0x12)]
		private int jjMoveStringLiteralDfa6_0(long old0, long active0)
		{
			if (((active0 &= old0)) == 0L)
				return jjStartNfa_0(4, old0);
			try { curChar = input_stream.readChar(); }
			catch (global::java.io.IOException e)
			{
				jjStopStringLiteralDfa_0(5, active0);
				return 6;
			}
			switch (curChar)
			{
				case (char)99:
					return jjMoveStringLiteralDfa7_0(active0, 0x200L);
				case (char)101:
					return jjMoveStringLiteralDfa7_0(active0, 0x1000L);
				case (char)110:
					if ((active0 & 0x400L) != 0L)
						return jjStartNfaWithStates_0(6, 10, 56);
					break;
				case (char)115:
					if ((active0 & 0x800L) != 0L)
						return jjStartNfaWithStates_0(6, 11, 56);
					break;
				default:
					break;
			}
			return jjStartNfa_0(5, active0);
		}
		[JavaFlags(0x12)]
		private int jjMoveStringLiteralDfa7_0(long old0, long active0)
		{
			if (((active0 &= old0)) == 0L)
				return jjStartNfa_0(5, old0);
			try { curChar = input_stream.readChar(); }
			catch (global::java.io.IOException e)
			{
				jjStopStringLiteralDfa_0(6, active0);
				return 7;
			}
			switch (curChar)
			{
				case (char)97:
					if ((active0 & 0x200L) != 0L)
						return jjStartNfaWithStates_0(7, 9, 56);
					break;
				case (char)118:
					return jjMoveStringLiteralDfa8_0(active0, 0x1000L);
				default:
					break;
			}
			return jjStartNfa_0(6, active0);
		}
		[JavaFlags(0x12)]
		private int jjMoveStringLiteralDfa8_0(long old0, long active0)
		{
			if (((active0 &= old0)) == 0L)
				return jjStartNfa_0(6, old0);
			try { curChar = input_stream.readChar(); }
			catch (global::java.io.IOException e)
			{
				jjStopStringLiteralDfa_0(7, active0);
				return 8;
			}
			switch (curChar)
			{
				case (char)101:
					return jjMoveStringLiteralDfa9_0(active0, 0x1000L);
				default:
					break;
			}
			return jjStartNfa_0(7, active0);
		}
		[JavaFlags(0x12)]
		private int jjMoveStringLiteralDfa9_0(long old0, long active0)
		{
			if (((active0 &= old0)) == 0L)
				return jjStartNfa_0(7, old0);
			try { curChar = input_stream.readChar(); }
			catch (global::java.io.IOException e)
			{
				jjStopStringLiteralDfa_0(8, active0);
				return 9;
			}
			switch (curChar)
			{
				case (char)108:
					if ((active0 & 0x1000L) != 0L)
						return jjStartNfaWithStates_0(9, 12, 56);
					break;
				default:
					break;
			}
			return jjStartNfa_0(8, active0);
		}

		public JavadocParserTokenManager(SimpleCharStream stream)
		{
			// Lexical state 0 is used unless the two-argument constructor or SwitchTo changes it.
			input_stream = stream;
		}

		public JavadocParserTokenManager(SimpleCharStream stream, int lexState)
			:this(stream)
		{
			SwitchTo(lexState);
		}

		public virtual void ReInit(SimpleCharStream stream)
		{
			// Resets match bookkeeping and the state list to reuse this manager on a new stream.
			jjmatchedPos = jjnewStateCnt = 0;
			curLexState = defaultLexState;
			input_stream = stream;
			ReInitRounds();
		}
		[JavaFlags(0x12)]
		private void ReInitRounds()
		{
			int i;
			// Starting jjround one above every stamp means no state counts as queued in the first
			// round, whatever the previous stream left behind.
			jjround = unchecked((int)0x80000001);
			for (i = 56; i > 0; )
				jjrounds[--i] = unchecked((int)0x80000000);
		}

		public virtual void ReInit(SimpleCharStream stream, int lexState)
		{
			ReInit(stream);
			SwitchTo(lexState);
		}

		public virtual void SwitchTo(int lexState)
		{
			// Any state other than 0 or 1 raises TokenMgrError and curLexState keeps its old
			// value.
			if (lexState >= 2 || lexState < 0)
				throw new TokenMgrError("Error: Ignoring invalid lexical state : " + lexState + ". State unchanged.", TokenMgrError.INVALID_LEXICAL_STATE);
			else
				curLexState = lexState;
		}

		[JavaFlags(4)]
		public virtual Token jjFillToken()
		{
			Token t;
			String curTokenImage;
			t = Token.newToken(jjmatchedKind);
			t.kind = jjmatchedKind;
			// Kinds with a fixed spelling take it from jjstrLiteralImages; a null entry means the
			// text is read from the stream instead.
			if ((curTokenImage = jjstrLiteralImages[jjmatchedKind]) == null)
				curTokenImage = input_stream.GetImage();
			t.image = curTokenImage;

			// Positions come from the stream's current token bounds, so this must run before the
			// stream moves on.
			t.beginLine = input_stream.getBeginLine();
			t.beginColumn = input_stream.getBeginColumn();
			t.endLine = input_stream.getEndLine();
			t.endColumn = input_stream.getEndColumn();
			return t;
		}

		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual object MemberwiseClone()
		{
			// Hides System.Object's protected MemberwiseClone with a public virtual one, declaring
			// CloneNotSupportedException in the Java style.
			global::System.Object tmp = ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override String ToString()
		{return ObjectImpl.jloToString(this);}
	}
}
