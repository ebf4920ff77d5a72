/*
 * Recognizes Java constructor declarations, initializers, types, dotted names and the whole
 * expression grammar by recursive descent over numeric token kinds. Each rule method reads the
 * kind to branch on from f, or from jj_ntk() when f is -1, then consumes the expected tokens with
 * jj_consume_token and calls other rule methods. When no branch fits, it stores jj_gen in a fixed
 * jj_la1 slot, consumes kind -1 and throws JavaParseException. Expressions descend from Expression
 * through one method per precedence level down to Literal, and they only check syntax and return
 * nothing. Type, PrimitiveType, ResultType, Name and NameList also pass token images to
 * updateMethodName and updateComment for the caller's buffers, while expression and cast rules
 * pass null for those arguments.
 */
using System;
using com.ms.vjsharp.cor;
using com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser;
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser
{
	public partial class JavaParser : JavaParserConstants, IJavaParser
	{
		/// <summary>
		/// Parses a constructor in this order: an optional token of kind 45, 46 or 47, a kind-71
		/// token, FormalParameters, an optional kind 56 with a NameList, then a body between kinds
		/// 76 and 77. The body holds an optional explicit constructor call followed by any number
		/// of block statements. FormalParameters and NameList receive null buffers.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void ConstructorDeclaration()
		{
			JavaParser parser = this;
			// The outer switch only tests whether one of the three leading kinds is present. The
			// inner switch reads the kind again to choose which of the three to consume.
			switch ((this.f != -1) ? this.f : parser.jj_ntk())
			{
			case 45:
			case 46:
			case 47:
				switch ((this.f != -1) ? this.f : parser.jj_ntk())
				{
				case 45:
					parser.jj_consume_token(45);
					break;
				case 46:
					parser.jj_consume_token(46);
					break;
				case 47:
					parser.jj_consume_token(47);
					break;
				default:
					this.jj_la1[39] = this.jj_gen;
					parser.jj_consume_token(-1);
					throw new JavaParseException();
				}
				break;
			default:
				// The leading token is optional, so its absence only records slot 40 and parsing
				// goes on.
				this.jj_la1[40] = this.jj_gen;
				break;
			}
			parser.jj_consume_token(71);
			this.FormalParameters(null, null);
			// The optional part starts only at kind 56. Otherwise slot 41 records that it was
			// skipped.
			int kind = (this.f != -1) ? this.f : this.jj_ntk();
			if (kind == 56)
			{
				parser.jj_consume_token(56);
				this.NameList(null, null);
			}
			else
			{
				this.jj_la1[41] = this.jj_gen;
			}
			parser.jj_consume_token(76);
			// jj_2_11 is called with int.MaxValue. Because this check comes before the statement
			// loop, an explicit constructor call is accepted only as the first item of the body.
			if (parser.jj_2_11(2147483647))
			{
				this.ExplicitConstructorInvocation();
			}
			// Each pass parses one BlockStatement while the peeked kind is in the listed set. Any
			// other kind leaves the loop, records slot 42 and must then be kind 77. With three
			// statements, BlockStatement runs three times and the fourth peek exits.
			while (true)
			{
				switch ((this.f != -1) ? this.f : parser.jj_ntk())
				{
				case 14:
				case 15:
				case 16:
				case 19:
				case 20:
				case 22:
				case 24:
				case 25:
				case 28:
				case 29:
				case 31:
				case 32:
				case 34:
				case 38:
				case 39:
				case 40:
				case 42:
				case 43:
				case 48:
				case 49:
				case 51:
				case 52:
				case 53:
				case 54:
				case 55:
				case 58:
				case 59:
				case 60:
				case 62:
				case 63:
				case 67:
				case 69:
				case 70:
				case 71:
				case 74:
				case 76:
				case 80:
				case 96:
				case 97:
					this.BlockStatement();
					continue;
				}
				break;
			}
			this.jj_la1[42] = this.jj_gen;
			parser.jj_consume_token(77);
		}
		/// <summary>
		/// There are two forms. When jj_2_13 accepts, the form is kind 54, Arguments and kind 80.
		/// Otherwise, for the listed start kinds, an optional PrimaryExpression plus kind 82 may
		/// come before kind 51, Arguments and kind 80.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void ExplicitConstructorInvocation()
		{
			JavaParser parser = this;
			if (parser.jj_2_13(2147483647))
			{
				parser.jj_consume_token(54);
				this.Arguments();
				parser.jj_consume_token(80);
				return;
			}
			// This is the same kind set that UnaryExpression sends to UnaryExpressionNotPlusMinus.
			// Any other kind records slot 43 and throws.
			switch ((this.f != -1) ? this.f : parser.jj_ntk())
			{
			case 14:
			case 16:
			case 19:
			case 25:
			case 28:
			case 31:
			case 38:
			case 40:
			case 42:
			case 43:
			case 49:
			case 51:
			case 54:
			case 58:
			case 60:
			case 63:
			case 67:
			case 69:
			case 70:
			case 71:
			case 74:
				// jj_2_12 is called with 2 and decides whether a prefix expression and kind 82
				// come first. When it returns false, kind 51 is consumed at once.
				if (parser.jj_2_12(2))
				{
					this.PrimaryExpression();
					parser.jj_consume_token(82);
				}
				parser.jj_consume_token(51);
				this.Arguments();
				parser.jj_consume_token(80);
				return;
			default:
				this.jj_la1[43] = this.jj_gen;
				parser.jj_consume_token(-1);
				throw new JavaParseException();
			}
		}
		/// <summary>
		/// Parses an initializer as an optional kind-50 token followed by Block. When the token is
		/// absent, slot 44 records that.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void Initializer()
		{
			JavaParser parser = this;
			int kind = (this.f != -1) ? this.f : parser.jj_ntk();
			if (kind == 50)
			{
				parser.jj_consume_token(50);
			}
			else
			{
				this.jj_la1[44] = this.jj_gen;
			}
			this.Block();
		}
		/// <summary>
		/// Parses a primitive type or a kind-71 Name, then zero or more pairs of kinds 78 and 79.
		/// Each pair passes "[]" to updateMethodName, so a base type with two pairs sends the base
		/// text and then "[]" twice, in that order.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		[JavaFlags(17)]
		public void Type(global::java.lang.StringBuffer methodName, global::java.lang.StringBuffer comment, ParserResult parserResult)
		{
			JavaParser parser = this;
			switch ((this.f != -1) ? this.f : parser.jj_ntk())
			{
			case 14:
			case 16:
			case 19:
			case 25:
			case 31:
			case 38:
			case 40:
			case 49:
				// PrimitiveType gets no parserResult, so a primitive's image goes to the buffers
				// unqualified.
				this.PrimitiveType(methodName, comment);
				break;
			case 71:
				// Name qualifies the dotted text through parserResult only when both methodName
				// and parserResult are non-null.
				this.Name(methodName, comment, parserResult);
				break;
			default:
				this.jj_la1[45] = this.jj_gen;
				parser.jj_consume_token(-1);
				throw new JavaParseException();
			}
			// The kind is peeked once per pass, and the loop stops at the first kind other than
			// 78. After a 78, kind 79 is consumed directly with no further check.
			while (true)
			{
				int kind = (this.f != -1) ? this.f : parser.jj_ntk();
				if (kind != 78)
				{
					break;
				}
				parser.jj_consume_token(78);
				parser.jj_consume_token(79);
				this.updateMethodName(methodName, "[]");
			}
			// Slot 46 is written after the loop for any number of pairs, including zero.
			this.jj_la1[46] = this.jj_gen;
		}
		/// <summary>
		/// Consumes one of eight kinds, and every branch does the same steps: consume, pass the
		/// token to updateComment, then pass its image to updateMethodName. A kind added here must
		/// also be added to the matching lists in Type and ResultType, which decide when to call
		/// this method.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		[JavaFlags(17)]
		public void PrimitiveType(global::java.lang.StringBuffer methodName, global::java.lang.StringBuffer comment)
		{
			JavaParser parser = this;
			JavaToken token;
			switch ((this.f != -1) ? this.f : parser.jj_ntk())
			{
			case 14:
				token = parser.jj_consume_token(14);
				this.updateComment(comment, token);
				this.updateMethodName(methodName, token.image);
				break;
			case 16:
				token = parser.jj_consume_token(16);
				this.updateComment(comment, token);
				this.updateMethodName(methodName, token.image);
				break;
			case 19:
				token = parser.jj_consume_token(19);
				this.updateComment(comment, token);
				this.updateMethodName(methodName, token.image);
				break;
			case 25:
				token = parser.jj_consume_token(25);
				this.updateComment(comment, token);
				this.updateMethodName(methodName, token.image);
				break;
			case 31:
				token = parser.jj_consume_token(31);
				this.updateComment(comment, token);
				this.updateMethodName(methodName, token.image);
				break;
			case 38:
				token = parser.jj_consume_token(38);
				this.updateComment(comment, token);
				this.updateMethodName(methodName, token.image);
				break;
			case 40:
				token = parser.jj_consume_token(40);
				this.updateComment(comment, token);
				this.updateMethodName(methodName, token.image);
				break;
			case 49:
				token = parser.jj_consume_token(49);
				this.updateComment(comment, token);
				this.updateMethodName(methodName, token.image);
				break;
			default:
				this.jj_la1[47] = this.jj_gen;
				parser.jj_consume_token(-1);
				throw new JavaParseException();
			}
		}
		/// <summary>
		/// Kinds in Type's start set, plus kind 71, go to Type. Kind 60 is consumed here and
		/// handled like a primitive, with its image sent to both buffers. Any other kind records
		/// slot 48 and throws.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		[JavaFlags(17)]
		public void ResultType(global::java.lang.StringBuffer methodName, global::java.lang.StringBuffer comment, ParserResult parserResult)
		{
			JavaParser parser = this;
			switch ((this.f != -1) ? this.f : parser.jj_ntk())
			{
			case 14:
			case 16:
			case 19:
			case 25:
			case 31:
			case 38:
			case 40:
			case 49:
			case 71:
				this.Type(methodName, comment, parserResult);
				break;
			case 60:
			{
				JavaToken javaToken = parser.jj_consume_token(60);
				this.updateComment(comment, javaToken);
				this.updateMethodName(methodName, javaToken.image);
				break;
			}
			default:
				this.jj_la1[48] = this.jj_gen;
				parser.jj_consume_token(-1);
				throw new JavaParseException();
			}
		}
		/// <summary>
		/// Reads a dotted name and returns it as text. Only the first kind-71 token goes to
		/// updateComment. Later segments are appended with a literal "." between them, and the
		/// image of the kind-82 token is never used. For kind-71 tokens a, b and c joined by
		/// kind-82 tokens, the result is "a.b.c". When methodName and parserResult are both set,
		/// getQualifiedName("a.b.c") is also passed to updateMethodName.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public string Name(global::java.lang.StringBuffer methodName, global::java.lang.StringBuffer comment, ParserResult parserResult)
		{
			JavaParser javaParser = this;
			global::java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer();
			JavaToken javaToken = javaParser.jj_consume_token(71);
			stringBuffer.append(javaToken.image);
			this.updateComment(comment, javaToken);
			// jj_2_14 with limit 2 runs before anything is consumed. Each accepted pass then
			// consumes exactly one kind 82 and one kind 71.
			while (javaParser.jj_2_14(2))
			{
				javaParser.jj_consume_token(82);
				javaToken = javaParser.jj_consume_token(71);
				stringBuffer.append(".");
				stringBuffer.append(javaToken.image);
			}
			// The returned string is built whether or not the buffers are null, so callers that
			// pass nulls still get the dotted text.
			if (methodName != null && parserResult != null)
			{
				this.updateMethodName(methodName, parserResult.getQualifiedName(stringBuffer.ToString()));
			}
			return stringBuffer.ToString();
		}
		/// <summary>
		/// Parses one or more Names separated by kind 81, passing null as comment so that only
		/// methodName receives text. For names x and y with parserResult set, methodName gets the
		/// qualified x, then ",", then the qualified y.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void NameList(global::java.lang.StringBuffer methodName, ParserResult parserResult)
		{
			JavaParser parser = this;
			this.Name(methodName, null, parserResult);
			while (true)
			{
				int kind = (this.f != -1) ? this.f : parser.jj_ntk();
				if (kind != 81)
				{
					break;
				}
				parser.jj_consume_token(81);
				this.updateMethodName(methodName, ",");
				this.Name(methodName, null, parserResult);
			}
			this.jj_la1[49] = this.jj_gen;
		}
		/// <summary>
		/// Parses a ConditionalExpression, optionally followed by one of twelve AssignmentOperator
		/// kinds and another Expression. The right side recurses, so a op b op c groups as a op (b
		/// op c). Without an operator, slot 50 is recorded and the method returns.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void Expression()
		{
			JavaParser parser = this;
			this.ConditionalExpression();
			switch ((this.f != -1) ? this.f : parser.jj_ntk())
			{
			case 83:
			case 109:
			case 110:
			case 111:
			case 112:
			case 113:
			case 114:
			case 115:
			case 116:
			case 117:
			case 118:
			case 119:
				this.AssignmentOperator();
				this.Expression();
				return;
			default:
				this.jj_la1[50] = this.jj_gen;
				return;
			}
		}
		/// <summary>
		/// The twelve kinds here must stay in step with the list that Expression checks before
		/// calling this method. Any other kind records slot 51 and throws.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void AssignmentOperator()
		{
			JavaParser parser = this;
			switch ((this.f != -1) ? this.f : parser.jj_ntk())
			{
			case 83:
				parser.jj_consume_token(83);
				return;
			case 109:
				parser.jj_consume_token(109);
				return;
			case 110:
				parser.jj_consume_token(110);
				return;
			case 111:
				parser.jj_consume_token(111);
				return;
			case 112:
				parser.jj_consume_token(112);
				return;
			case 113:
				parser.jj_consume_token(113);
				return;
			case 114:
				parser.jj_consume_token(114);
				return;
			case 115:
				parser.jj_consume_token(115);
				return;
			case 116:
				parser.jj_consume_token(116);
				return;
			case 117:
				parser.jj_consume_token(117);
				return;
			case 118:
				parser.jj_consume_token(118);
				return;
			case 119:
				parser.jj_consume_token(119);
				return;
			default:
				this.jj_la1[51] = this.jj_gen;
				parser.jj_consume_token(-1);
				throw new JavaParseException();
			}
		}
		/// <summary>
		/// After the ConditionalOrExpression, kind 88 starts an Expression, then kind 89, then
		/// another ConditionalExpression. Because the last call is recursive, a second 88 part
		/// after the 89 nests inside the first part's last operand.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void ConditionalExpression()
		{
			JavaParser parser = this;
			this.ConditionalOrExpression();
			int kind = (this.f != -1) ? this.f : parser.jj_ntk();
			if (kind == 88)
			{
				parser.jj_consume_token(88);
				this.Expression();
				parser.jj_consume_token(89);
				this.ConditionalExpression();
				return;
			}
			this.jj_la1[52] = this.jj_gen;
		}
		/// <summary>
		/// Each binary level from here down to MultiplicativeExpression first parses one operand
		/// from the next tighter level. It then loops, consuming its own operator kind and parsing
		/// another operand each time. No tree is built, so operands are only checked, left to
		/// right: three operands joined by two kind-94 tokens make three ConditionalAndExpression
		/// calls.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void ConditionalOrExpression()
		{
			JavaParser parser = this;
			this.ConditionalAndExpression();
			while (true)
			{
				int kind = (this.f != -1) ? this.f : parser.jj_ntk();
				if (kind != 94)
				{
					break;
				}
				parser.jj_consume_token(94);
				this.ConditionalAndExpression();
			}
			// Each level writes its own jj_la1 slot when its loop ends, and slot 53 belongs to
			// this one.
			this.jj_la1[53] = this.jj_gen;
		}
		/// <summary>
		/// Uses the same loop shape, with kind 95 as the operator and InclusiveOrExpression as the
		/// operand, and records slot 54 on exit.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		[JavaFlags(17)]
		public void ConditionalAndExpression()
		{
			JavaParser parser = this;
			this.InclusiveOrExpression();
			while (true)
			{
				int kind = (this.f != -1) ? this.f : parser.jj_ntk();
				if (kind != 95)
				{
					break;
				}
				parser.jj_consume_token(95);
				this.InclusiveOrExpression();
			}
			this.jj_la1[54] = this.jj_gen;
		}
		/// <summary>
		/// Kind 103 joins ExclusiveOrExpression operands here, and slot 55 is written when the loop
		/// stops.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		[JavaFlags(17)]
		public void InclusiveOrExpression()
		{
			JavaParser parser = this;
			this.ExclusiveOrExpression();
			while (true)
			{
				int kind = (this.f != -1) ? this.f : parser.jj_ntk();
				if (kind != 103)
				{
					break;
				}
				parser.jj_consume_token(103);
				this.ExclusiveOrExpression();
			}
			this.jj_la1[55] = this.jj_gen;
		}
		/// <summary>
		/// Kind 104 joins AndExpression operands here, and slot 56 is written when the loop stops.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void ExclusiveOrExpression()
		{
			JavaParser parser = this;
			this.AndExpression();
			while (true)
			{
				int kind = (this.f != -1) ? this.f : parser.jj_ntk();
				if (kind != 104)
				{
					break;
				}
				parser.jj_consume_token(104);
				this.AndExpression();
			}
			this.jj_la1[56] = this.jj_gen;
		}
		/// <summary>
		/// Kind 102 joins EqualityExpression operands here, and slot 57 is written when the loop
		/// stops.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void AndExpression()
		{
			JavaParser parser = this;
			this.EqualityExpression();
			while (true)
			{
				int kind = (this.f != -1) ? this.f : parser.jj_ntk();
				if (kind != 102)
				{
					break;
				}
				parser.jj_consume_token(102);
				this.EqualityExpression();
			}
			this.jj_la1[57] = this.jj_gen;
		}
		/// <summary>
		/// The outer switch detects kind 90 or 93, and the inner switch consumes whichever one it
		/// is. Since the operand level is InstanceOfExpression, that rule binds tighter than these
		/// two kinds.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void EqualityExpression()
		{
			JavaParser parser = this;
			this.InstanceOfExpression();
			while (true)
			{
				switch ((this.f != -1) ? this.f : parser.jj_ntk())
				{
				case 90:
				case 93:
					switch ((this.f != -1) ? this.f : parser.jj_ntk())
					{
					case 90:
						parser.jj_consume_token(90);
						break;
					case 93:
						parser.jj_consume_token(93);
						break;
					default:
						this.jj_la1[59] = this.jj_gen;
						parser.jj_consume_token(-1);
						throw new JavaParseException();
					}
					this.InstanceOfExpression();
					continue;
				}
				break;
			}
			this.jj_la1[58] = this.jj_gen;
		}
		/// <summary>
		/// Takes at most one kind-37 part after the RelationalExpression, followed by a Type with
		/// all-null arguments. There is no loop, so a second kind 37 is left to the caller.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		[JavaFlags(17)]
		public void InstanceOfExpression()
		{
			JavaParser parser = this;
			this.RelationalExpression();
			int kind = (this.f != -1) ? this.f : parser.jj_ntk();
			if (kind == 37)
			{
				parser.jj_consume_token(37);
				this.Type(null, null, null);
				return;
			}
			this.jj_la1[60] = this.jj_gen;
		}
		/// <summary>
		/// Four operator kinds, 84, 85, 91 and 92, join ShiftExpression operands. The inner switch
		/// repeats the check to choose which one to consume.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void RelationalExpression()
		{
			JavaParser parser = this;
			this.ShiftExpression();
			while (true)
			{
				switch ((this.f != -1) ? this.f : parser.jj_ntk())
				{
				case 84:
				case 85:
				case 91:
				case 92:
					switch ((this.f != -1) ? this.f : parser.jj_ntk())
					{
					case 84:
						parser.jj_consume_token(84);
						break;
					case 85:
						parser.jj_consume_token(85);
						break;
					case 91:
						parser.jj_consume_token(91);
						break;
					case 92:
						parser.jj_consume_token(92);
						break;
					default:
						this.jj_la1[62] = this.jj_gen;
						parser.jj_consume_token(-1);
						throw new JavaParseException();
					}
					this.ShiftExpression();
					continue;
				}
				break;
			}
			this.jj_la1[61] = this.jj_gen;
		}
		/// <summary>
		/// Kinds 106, 107 and 108 join AdditiveExpression operands, with slots 63 and 64 for the
		/// loop exit and the inner default.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		[JavaFlags(17)]
		public void ShiftExpression()
		{
			JavaParser parser = this;
			this.AdditiveExpression();
			while (true)
			{
				switch ((this.f != -1) ? this.f : parser.jj_ntk())
				{
				case 106:
				case 107:
				case 108:
					switch ((this.f != -1) ? this.f : parser.jj_ntk())
					{
					case 106:
						parser.jj_consume_token(106);
						break;
					case 107:
						parser.jj_consume_token(107);
						break;
					case 108:
						parser.jj_consume_token(108);
						break;
					default:
						this.jj_la1[64] = this.jj_gen;
						parser.jj_consume_token(-1);
						throw new JavaParseException();
					}
					this.AdditiveExpression();
					continue;
				}
				break;
			}
			this.jj_la1[63] = this.jj_gen;
		}
		/// <summary>
		/// Kinds 98 and 99 also start a signed operand in UnaryExpression. In a 98 98 c, this loop
		/// consumes the first 98, and the second is consumed inside the operand's UnaryExpression.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		[JavaFlags(17)]
		public void AdditiveExpression()
		{
			JavaParser parser = this;
			this.MultiplicativeExpression();
			while (true)
			{
				switch ((this.f != -1) ? this.f : parser.jj_ntk())
				{
				case 98:
				case 99:
					switch ((this.f != -1) ? this.f : parser.jj_ntk())
					{
					case 98:
						parser.jj_consume_token(98);
						break;
					case 99:
						parser.jj_consume_token(99);
						break;
					default:
						this.jj_la1[66] = this.jj_gen;
						parser.jj_consume_token(-1);
						throw new JavaParseException();
					}
					this.MultiplicativeExpression();
					continue;
				}
				break;
			}
			this.jj_la1[65] = this.jj_gen;
		}
		/// <summary>
		/// Kinds 100, 101 and 105 join UnaryExpression operands, the tightest binary level in this
		/// chain.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void MultiplicativeExpression()
		{
			JavaParser parser = this;
			this.UnaryExpression();
			while (true)
			{
				switch ((this.f != -1) ? this.f : parser.jj_ntk())
				{
				case 100:
				case 101:
				case 105:
					switch ((this.f != -1) ? this.f : parser.jj_ntk())
					{
					case 100:
						parser.jj_consume_token(100);
						break;
					case 101:
						parser.jj_consume_token(101);
						break;
					case 105:
						parser.jj_consume_token(105);
						break;
					default:
						this.jj_la1[68] = this.jj_gen;
						parser.jj_consume_token(-1);
						throw new JavaParseException();
					}
					this.UnaryExpression();
					continue;
				}
				break;
			}
			this.jj_la1[67] = this.jj_gen;
		}
		/// <summary>
		/// Kinds that can start a primary, plus 86 and 87, go to UnaryExpressionNotPlusMinus. Kinds
		/// 96 and 97 go to the prefix forms. Kind 98 or 99 is consumed and UnaryExpression
		/// recurses, so two leading signs make two nested calls. The long explicit list and the
		/// default both record slot 70 and throw.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		[JavaFlags(17)]
		public void UnaryExpression()
		{
			JavaParser parser = this;
			switch ((this.f != -1) ? this.f : parser.jj_ntk())
			{
			case 14:
			case 16:
			case 19:
			case 25:
			case 28:
			case 31:
			case 38:
			case 40:
			case 42:
			case 43:
			case 49:
			case 51:
			case 54:
			case 58:
			case 60:
			case 63:
			case 67:
			case 69:
			case 70:
			case 71:
			case 74:
			case 86:
			case 87:
				this.UnaryExpressionNotPlusMinus();
				return;
			case 15:
			case 17:
			case 18:
			case 20:
			case 21:
			case 22:
			case 23:
			case 24:
			case 26:
			case 27:
			case 29:
			case 30:
			case 32:
			case 33:
			case 34:
			case 35:
			case 36:
			case 37:
			case 39:
			case 41:
			case 44:
			case 45:
			case 46:
			case 47:
			case 48:
			case 50:
			case 52:
			case 53:
			case 55:
			case 56:
			case 57:
			case 59:
			case 61:
			case 62:
			case 64:
			case 65:
			case 66:
			case 68:
			case 72:
			case 73:
			case 75:
			case 76:
			case 77:
			case 78:
			case 79:
			case 80:
			case 81:
			case 82:
			case 83:
			case 84:
			case 85:
			case 88:
			case 89:
			case 90:
			case 91:
			case 92:
			case 93:
			case 94:
			case 95:
				this.jj_la1[70] = this.jj_gen;
				parser.jj_consume_token(-1);
				throw new JavaParseException();
			case 96:
				this.PreIncrementExpression();
				return;
			case 97:
				this.PreDecrementExpression();
				return;
			case 98:
			case 99:
				switch ((this.f != -1) ? this.f : parser.jj_ntk())
				{
				case 98:
					parser.jj_consume_token(98);
					break;
				case 99:
					parser.jj_consume_token(99);
					break;
				default:
					this.jj_la1[69] = this.jj_gen;
					parser.jj_consume_token(-1);
					throw new JavaParseException();
				}
				this.UnaryExpression();
				return;
			default:
				this.jj_la1[70] = this.jj_gen;
				parser.jj_consume_token(-1);
				throw new JavaParseException();
			}
		}
		/// <summary>
		/// Kind 96 is followed by a PrimaryExpression rather than a UnaryExpression, so the operand
		/// cannot carry its own sign or cast.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void PreIncrementExpression()
		{
			JavaParser parser = this;
			parser.jj_consume_token(96);
			this.PrimaryExpression();
		}
		/// <summary>
		/// Mirrors PreIncrementExpression with kind 97 and the same PrimaryExpression operand.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		[JavaFlags(17)]
		public void PreDecrementExpression()
		{
			JavaParser parser = this;
			parser.jj_consume_token(97);
			this.PrimaryExpression();
		}
		/// <summary>
		/// Kind 86 or 87 is consumed and UnaryExpression recurses. Otherwise slot 72 is recorded
		/// first, then jj_2_15 with int.MaxValue decides on CastExpression. Failing that, the
		/// primary start kinds go to PostfixExpression, and any other kind records slot 73 and
		/// throws.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void UnaryExpressionNotPlusMinus()
		{
			JavaParser parser = this;
			switch ((this.f != -1) ? this.f : parser.jj_ntk())
			{
			case 86:
			case 87:
				switch ((this.f != -1) ? this.f : parser.jj_ntk())
				{
				case 86:
					parser.jj_consume_token(86);
					break;
				case 87:
					parser.jj_consume_token(87);
					break;
				default:
					this.jj_la1[71] = this.jj_gen;
					parser.jj_consume_token(-1);
					throw new JavaParseException();
				}
				this.UnaryExpression();
				break;
			default:
				this.jj_la1[72] = this.jj_gen;
				// The cast check must come before the switch because kind 74 starts both
				// CastExpression and a PostfixExpression. The switch alone would always choose the
				// postfix path.
				if (parser.jj_2_15(2147483647))
				{
					this.CastExpression();
				}
				else
				{
					switch ((this.f != -1) ? this.f : parser.jj_ntk())
					{
					case 14:
					case 16:
					case 19:
					case 25:
					case 28:
					case 31:
					case 38:
					case 40:
					case 42:
					case 43:
					case 49:
					case 51:
					case 54:
					case 58:
					case 60:
					case 63:
					case 67:
					case 69:
					case 70:
					case 71:
					case 74:
						this.PostfixExpression();
						return;
					}
					this.jj_la1[73] = this.jj_gen;
					parser.jj_consume_token(-1);
					throw new JavaParseException();
				}
				break;
			}
		}
		/// <summary>
		/// Accepts three forms that all start with kind 74. When jj_2_16(2) accepts, a
		/// PrimitiveType follows. When jj_2_17 accepts, a Name and kinds 78 and 79 follow.
		/// Otherwise a Name, kind 75 and one token from a fixed set or a Literal follow. That last
		/// form consumes only the first token after 75, not a whole expression.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		[JavaFlags(17)]
		public void CastLookahead()
		{
			JavaParser parser = this;
			if (parser.jj_2_16(2))
			{
				parser.jj_consume_token(74);
				this.PrimitiveType(null, null);
				return;
			}
			if (parser.jj_2_17(2147483647))
			{
				parser.jj_consume_token(74);
				this.Name(null, null, null);
				parser.jj_consume_token(78);
				parser.jj_consume_token(79);
				return;
			}
			int kind = (this.f != -1) ? this.f : parser.jj_ntk();
			if (kind != 74)
			{
				this.jj_la1[75] = this.jj_gen;
				parser.jj_consume_token(-1);
				throw new JavaParseException();
			}
			parser.jj_consume_token(74);
			this.Name(null, null, null);
			parser.jj_consume_token(75);
			// When the token after kind 75 is none of the listed starts, slot 74 is recorded and
			// the method throws.
			switch ((this.f != -1) ? this.f : parser.jj_ntk())
			{
			case 28:
			case 43:
			case 58:
			case 63:
			case 67:
			case 69:
			case 70:
				this.Literal();
				break;
			case 42:
				parser.jj_consume_token(42);
				break;
			case 51:
				parser.jj_consume_token(51);
				break;
			case 54:
				parser.jj_consume_token(54);
				break;
			case 71:
				parser.jj_consume_token(71);
				break;
			case 74:
				parser.jj_consume_token(74);
				break;
			case 86:
				parser.jj_consume_token(86);
				break;
			case 87:
				parser.jj_consume_token(87);
				break;
			default:
				this.jj_la1[74] = this.jj_gen;
				parser.jj_consume_token(-1);
				throw new JavaParseException();
			}
		}
		/// <summary>
		/// Parses a PrimaryExpression with at most one trailing kind 96 or 97. Without one, slot 77
		/// is recorded.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		[JavaFlags(17)]
		public void PostfixExpression()
		{
			JavaParser parser = this;
			this.PrimaryExpression();
			switch ((this.f != -1) ? this.f : parser.jj_ntk())
			{
			case 96:
				parser.jj_consume_token(96);
				break;
			case 97:
				parser.jj_consume_token(97);
				break;
			default:
				this.jj_la1[77] = this.jj_gen;
				break;
			}
		}
		/// <summary>
		/// When jj_2_18 accepts, the form is kind 74, a Type, kind 75, then UnaryExpression. The
		/// fallback form hands the operand to UnaryExpressionNotPlusMinus, so an operand that
		/// starts with kind 98 or 99 is not accepted there.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		[JavaFlags(17)]
		public void CastExpression()
		{
			JavaParser parser = this;
			if (parser.jj_2_18(2147483647))
			{
				parser.jj_consume_token(74);
				this.Type(null, null, null);
				parser.jj_consume_token(75);
				this.UnaryExpression();
				return;
			}
			int kind = (this.f != -1) ? this.f : parser.jj_ntk();
			if (kind != 74)
			{
				this.jj_la1[78] = this.jj_gen;
				parser.jj_consume_token(-1);
				throw new JavaParseException();
			}
			parser.jj_consume_token(74);
			this.Type(null, null, null);
			parser.jj_consume_token(75);
			this.UnaryExpressionNotPlusMinus();
		}
		/// <summary>
		/// Parses one PrimaryPrefix, then a PrimarySuffix for each time jj_2_19(2) accepts. A
		/// prefix followed by three suffixes makes three PrimarySuffix calls.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void PrimaryExpression()
		{
			JavaParser parser = this;
			this.PrimaryPrefix();
			while (parser.jj_2_19(2))
			{
				this.PrimarySuffix();
			}
		}
		/// <summary>
		/// The literal kinds 28, 43, 58, 63, 67, 69 and 70 here match the cases in Literal. Kind 42
		/// starts AllocationExpression, kind 51 is followed by 82 and 71, kind 54 stands alone, and
		/// kind 74 wraps an Expression closed by 75.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void PrimaryPrefix()
		{
			JavaParser parser = this;
			switch ((this.f != -1) ? this.f : parser.jj_ntk())
			{
			case 28:
			case 43:
			case 58:
			case 63:
			case 67:
			case 69:
			case 70:
				this.Literal();
				return;
			case 42:
				this.AllocationExpression();
				return;
			case 51:
				parser.jj_consume_token(51);
				parser.jj_consume_token(82);
				parser.jj_consume_token(71);
				return;
			case 54:
				parser.jj_consume_token(54);
				return;
			case 74:
				parser.jj_consume_token(74);
				this.Expression();
				parser.jj_consume_token(75);
				return;
			default:
				this.jj_la1[79] = this.jj_gen;
				// Slot 79 is written before the remaining checks. The jj_2_20 form, a ResultType
				// followed by kinds 82 and 20, is tried before the plain Name branch, which would
				// otherwise take the kind-71 start.
				if (parser.jj_2_20(2147483647))
				{
					this.ResultType(null, null, null);
					parser.jj_consume_token(82);
					parser.jj_consume_token(20);
					return;
				}
				int kind = (this.f != -1) ? this.f : parser.jj_ntk();
				if (kind == 71)
				{
					this.Name(null, null, null);
					return;
				}
				this.jj_la1[80] = this.jj_gen;
				parser.jj_consume_token(-1);
				throw new JavaParseException();
			}
		}
		/// <summary>
		/// The two jj_2 checks, for 82 then 54 and for 82 then AllocationExpression, come before
		/// the switch because kind 82 also starts the plain 82 71 form there. Kind 74 leads to
		/// Arguments and kind 78 to an Expression closed by 79. The explicit list and the default
		/// both record slot 81 and throw.
		/// </summary>
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		[JavaFlags(17)]
		public void PrimarySuffix()
		{
			JavaParser parser = this;
			if (parser.jj_2_21(2))
			{
				parser.jj_consume_token(82);
				parser.jj_consume_token(54);
				return;
			}
			if (parser.jj_2_22(2))
			{
				parser.jj_consume_token(82);
				this.AllocationExpression();
				return;
			}
			switch ((this.f != -1) ? this.f : parser.jj_ntk())
			{
			case 74:
				this.Arguments();
				return;
			case 75:
			case 76:
			case 77:
			case 79:
			case 80:
			case 81:
			case 83:
			case 84:
			case 85:
			case 86:
			case 87:
			case 88:
			case 89:
			case 90:
			case 91:
			case 92:
			case 93:
			case 94:
			case 95:
			case 96:
			case 97:
			case 98:
			case 99:
			case 100:
			case 101:
			case 102:
			case 103:
			case 104:
			case 105:
			case 106:
			case 107:
			case 108:
			case 109:
			case 110:
			case 111:
			case 112:
			case 113:
			case 114:
			case 115:
			case 116:
			case 117:
			case 118:
			case 119:
				this.jj_la1[81] = this.jj_gen;
				parser.jj_consume_token(-1);
				throw new JavaParseException();
			case 78:
				parser.jj_consume_token(78);
				this.Expression();
				parser.jj_consume_token(79);
				return;
			case 82:
				parser.jj_consume_token(82);
				parser.jj_consume_token(71);
				return;
			default:
				this.jj_la1[81] = this.jj_gen;
				parser.jj_consume_token(-1);
				throw new JavaParseException();
			}
		}
		/// <summary>
		/// Kinds 28 and 58 go to BooleanLiteral and kind 43 to NullLiteral. Kinds 63, 67, 69 and 70
		/// are consumed directly. This set must match the literal kinds that PrimaryPrefix and
		/// CastLookahead use to reach this method, and any other kind records slot 82 and throws.
		/// </summary>
		[JavaFlags(17)]
		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/java/parser/JavaParseException;")]
		public void Literal()
		{
			JavaParser parser = this;
			switch ((this.f != -1) ? this.f : parser.jj_ntk())
			{
			case 28:
			case 58:
				this.BooleanLiteral();
				return;
			case 43:
				this.NullLiteral();
				return;
			case 63:
				parser.jj_consume_token(63);
				return;
			case 67:
				parser.jj_consume_token(67);
				return;
			case 69:
				parser.jj_consume_token(69);
				return;
			case 70:
				parser.jj_consume_token(70);
				return;
			default:
				this.jj_la1[82] = this.jj_gen;
				parser.jj_consume_token(-1);
				throw new JavaParseException();
			}
		}
	}
}
