
/*
 * Recursive-descent recognizer for statements, blocks, argument lists, allocation expressions and
 * literals. Each method consumes tokens by kind through jj_consume_token, calls the other rule
 * methods for nested parts, returns nothing, and throws JavaParseException when no alternative
 * fits. Most choices are made from the next token kind, which is cached in the shared field f.
 * Where one token cannot decide, a jj_2_N probe scans ahead from the current token before the
 * branch consumes anything. Each choice point that falls through to its default writes jj_gen into
 * its own jj_la1 slot; the slots here run from 83 through 112 with no repeats.
 */
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser
{
	
	public partial class JavaParser:JavaParserConstants, IJavaParser
	{
		/// <summary>
		/// Accepts exactly one token, of kind 58 or 28; any other kind writes slot 83 and fails.
		/// </summary>
		public void  BooleanLiteral()
		{
			// f of -1 means the next kind is not known yet, so jj_ntk() is called to obtain it;
			// every switch in this file opens with the same expression.
			switch ((f == - 1)?jj_ntk():f)
			{
				
				case 58:  jj_consume_token(58); break;

				case 28:  jj_consume_token(28); break;

				default:  {
					// The throw follows jj_consume_token(-1) whatever that call does, so this
					// default never returns normally; the same shape ends every failing default
					// below.
					jj_la1[83] = jj_gen;
					jj_consume_token(- 1);
					throw new JavaParseException();
				}
				
			}
		}
		
		public void  NullLiteral()
		{
			jj_consume_token(43);
		}
		
		/// <summary>
		/// Consumes 74, an optional ArgumentList, then 75. For example, 74 followed directly by 75
		/// skips the list, writes slot 84 and closes.
		/// </summary>
		public void  Arguments()
		{
			jj_consume_token(74);
			switch ((f == - 1)?jj_ntk():f)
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
				case 96: 
				case 97: 
				case 98: 
				case 99:  {
					ArgumentList();
					break;
				}
				
				default:  {
					jj_la1[84] = jj_gen;
					break;
				}
				
			}
			jj_consume_token(75);
		}
		
		/// <summary>
		/// Parses one Expression, then any number of 81-Expression pairs. For E 81 E 81 E the loop
		/// parses three Expressions and exits on the next kind, which it leaves unconsumed and
		/// records in slot 85.
		/// </summary>
		public void  ArgumentList()
		{
			Expression();
			bool more = true;
			while (more)
			{
				switch ((f == - 1)?jj_ntk():f)
				{
					
					case 81:  {
						jj_consume_token(81);
						Expression();
						break;
					}
					
					default:  {
						jj_la1[85] = jj_gen;
						more = false;
						break;
					}
					
				}
			}
		}
		
		public void  AllocationExpression()
		{
			// Both branches begin with kind 42, so one token cannot separate them; the two-token
			// probe jj_2_23 picks the PrimitiveType form, and only otherwise does the Name form
			// run.
			if (jj_2_23(2))
			{
				jj_consume_token(42);
				PrimitiveType(null, null);
				ArrayDimsAndInits();
			}
			else
			{
				switch ((f == - 1)?jj_ntk():f)
				{
					
					case 42:  {
						jj_consume_token(42);
						Name(null, null, null);
						// After Name, 78 leads to ArrayDimsAndInits and 74 to Arguments; any other
						// kind fails with slot 87.
						switch ((f == - 1)?jj_ntk():f)
						{
							
							case 78:  {
								ArrayDimsAndInits();
								break;
							}
							
							case 74:  {
								Arguments();
								// A ClassBody is parsed only when 76 directly follows the
								// Arguments; otherwise slot 86 is written and the expression ends.
								switch ((f == - 1)?jj_ntk():f)
								{
									
									case 76:  {
										ClassBody(null, null);
										break;
									}
									
									default:  {
										jj_la1[86] = jj_gen;
										break;
									}
									
								}
								break;
							}
							
							default:  {
								jj_la1[87] = jj_gen;
								jj_consume_token(- 1);
								throw new JavaParseException();
							}
							
						}
						break;
					}
					
					// Reached when jj_2_23 failed and the next kind is not 42.
					default:  {
						jj_la1[88] = jj_gen;
						jj_consume_token(- 1);
						throw new JavaParseException();
					}
					
				}
			}
		}
		
		/// <summary>
		/// Accepts two shapes: one or more 78-Expression-79 groups followed by any number of empty
		/// 78-79 pairs, or one or more empty pairs that must end in an ArrayInitializer; the
		/// two-token probe jj_2_26 picks the first shape.
		/// </summary>
		public void  ArrayDimsAndInits()
		{
			if (jj_2_26(2))
			{
				// The test sits at the end of the loop, so one sized group is always consumed. For
				// 78 E 79 78 E 79 78 79, this loop takes two groups and the next loop takes one
				// empty pair.
				while (true)
				{
					jj_consume_token(78);
					Expression();
					jj_consume_token(79);
					if (!jj_2_24(2))
						break;
				}
				while (true)
				{
					// jj_2_25 is tested before any consumption, so this loop may run zero times.
					if (!jj_2_25(2))
						break;
					jj_consume_token(78);
					jj_consume_token(79);
				}
			}
			else
			{
				switch ((f == - 1)?jj_ntk():f)
				{
					
					case 78:  {
						bool more = true;
						while (more)
						{
							jj_consume_token(78);
							jj_consume_token(79);
							switch ((f == - 1)?jj_ntk():f)
							{
								
								// This case has an empty body: leaving the switch with more still
								// true repeats the loop for the next 78-79 pair.
								case 78:  {
									break;
								}
								
								default:  {
									jj_la1[89] = jj_gen;
									more = false;
									break;
								}
								
							}
						}
						// In this shape an initializer is required; for example 78 79 78 79 must
						// be followed by ArrayInitializer.
						ArrayInitializer();
						break;
					}
					
					default:  {
						jj_la1[90] = jj_gen;
						jj_consume_token(- 1);
						throw new JavaParseException();
					}
					
				}
			}
		}
		
		public void  Statement()
		{
			// Kind 71 starts both LabeledStatement and the StatementExpression case below, so the
			// probe must run before the switch; otherwise a statement starting with 71 would
			// always go to StatementExpression.
			if (jj_2_27(2))
			{
				LabeledStatement();
			}
			else
			{
				switch ((f == - 1)?jj_ntk():f)
				{
					
					case 76:  {
						Block();
						break;
					}
					
					case 80:  {
						EmptyStatement();
						break;
					}
					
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
					case 96: 
					case 97:  {
						StatementExpression();
						// Kind 80 is consumed here and not inside StatementExpression, which lets
						// StatementExpressionList reuse that method without a terminator.
						jj_consume_token(80);
						break;
					}
					
					case 52:  {
						SwitchStatement();
						break;
					}
					
					case 34:  {
						IfStatement();
						break;
					}
					
					case 62:  {
						WhileStatement();
						break;
					}
					
					case 24:  {
						DoStatement();
						break;
					}
					
					case 32:  {
						ForStatement();
						break;
					}
					
					case 15:  {
						BreakStatement();
						break;
					}
					
					case 22:  {
						ContinueStatement();
						break;
					}
					
					case 48:  {
						ReturnStatement();
						break;
					}
					
					case 55:  {
						ThrowStatement();
						break;
					}
					
					case 53:  {
						SynchronizedStatement();
						break;
					}
					
					case 59:  {
						TryStatement();
						break;
					}
					
					default:  {
						jj_la1[91] = jj_gen;
						jj_consume_token(- 1);
						throw new JavaParseException();
					}
					
				}
			}
		}
		
		public void  LabeledStatement()
		{
			// Consumes 71 and 89, then one nested Statement, which may itself be labeled again.
			jj_consume_token(71);
			jj_consume_token(89);
			Statement();
		}
		
		/// <summary>
		/// Loops over BlockStatement while the next kind is in the start set, then requires 77. An
		/// empty block, 76 77, writes slot 92 once and exits.
		/// </summary>
		public void  Block()
		{
			jj_consume_token(76);
			bool more = true;
			while (more)
			{
				switch ((f == - 1)?jj_ntk():f)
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
					case 97:  {
						BlockStatement();
						break;
					}
					
					default:  {
						jj_la1[92] = jj_gen;
						more = false;
						break;
					}
					
				}
			}
			jj_consume_token(77);
		}
		
		public void  BlockStatement()
		{
			// Int32.MaxValue is passed as the bound in jj_la. Kind 29 is in Block's start set but
			// not in the switch below, so a declaration starting with 29 gets through only by this
			// probe; if the probe fails, 29 writes slot 93 and the parse fails.
			if (jj_2_28(System.Int32.MaxValue))
			{
				LocalVariableDeclaration();
				jj_consume_token(80);
			}
			else
			{
				switch ((f == - 1)?jj_ntk():f)
				{
					
					case 14: 
					case 15: 
					case 16: 
					case 19: 
					case 22: 
					case 24: 
					case 25: 
					case 28: 
					case 31: 
					case 32: 
					case 34: 
					case 38: 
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
					case 97:  {
						Statement();
						break;
					}
					
					// Kinds 20 and 39 pass null for every parameter of these declaration methods.
					case 20:  {
						UnmodifiedClassDeclaration(null, null, null);
						break;
					}
					
					case 39:  {
						UnmodifiedInterfaceDeclaration(null, null, false, null);
						break;
					}
					
					default:  {
						jj_la1[93] = jj_gen;
						jj_consume_token(- 1);
						throw new JavaParseException();
					}
					
				}
			}
		}
		
		/// <summary>
		/// Optional 29, then Type and one or more VariableDeclarators separated by 81. The closing
		/// 80 is not consumed here: BlockStatement consumes it directly and ForStatement consumes
		/// it after ForInit.
		/// </summary>
		public void  LocalVariableDeclaration()
		{
			switch ((f == - 1)?jj_ntk():f)
			{
				
				case 29:  {
					jj_consume_token(29);
					break;
				}
				
				default:  {
					jj_la1[94] = jj_gen;
					break;
				}
				
			}
			Type(null, null, null);
			VariableDeclarator();
			bool more = true;
			while (more)
			{
				switch ((f == - 1)?jj_ntk():f)
				{
					
					case 81:  {
						jj_consume_token(81);
						VariableDeclarator();
						break;
					}
					
					default:  {
						jj_la1[95] = jj_gen;
						more = false;
						break;
					}
					
				}
			}
		}
		
		public void  EmptyStatement()
		{
			jj_consume_token(80);
		}
		
		/// <summary>
		/// Kinds 96 and 97 go to their own prefix methods; the other start kinds parse a
		/// PrimaryExpression followed by an optional suffix.
		/// </summary>
		public void  StatementExpression()
		{
			switch ((f == - 1)?jj_ntk():f)
			{
				
				case 96:  {
					PreIncrementExpression();
					break;
				}
				
				case 97:  {
					PreDecrementExpression();
					break;
				}
				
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
				case 74:  {
					PrimaryExpression();
					switch ((f == - 1)?jj_ntk():f)
					{
						
						// This outer set is the union of 96, 97 and the kinds the inner switch
						// sends to AssignmentOperator, so the two sets must change together. If no
						// suffix follows, slot 97 is written and the primary stands alone.
						case 83: 
						case 96: 
						case 97: 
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
						case 119:  {
							switch ((f == - 1)?jj_ntk():f)
							{
								
								case 96:  {
									jj_consume_token(96);
									break;
								}
								
								case 97:  {
									jj_consume_token(97);
									break;
								}
								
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
								case 119:  {
									AssignmentOperator();
									Expression();
									break;
								}
								
								default:  {
									jj_la1[96] = jj_gen;
									jj_consume_token(- 1);
									throw new JavaParseException();
								}
								
							}
							break;
						}
						
						default:  {
							jj_la1[97] = jj_gen;
							break;
						}
						
					}
					break;
				}
				
				default:  {
					jj_la1[98] = jj_gen;
					jj_consume_token(- 1);
					throw new JavaParseException();
				}
				
			}
		}
		
		/// <summary>
		/// Consumes the header 52 74 Expression 75 76, then label groups, then 77.
		/// </summary>
		public void  SwitchStatement()
		{
			jj_consume_token(52);
			jj_consume_token(74);
			Expression();
			jj_consume_token(75);
			jj_consume_token(76);
			bool moreLabels = true;
			while (moreLabels)
			{
				// Each outer pass consumes one SwitchLabel and then BlockStatements until a kind
				// outside their start set. 17 and 23 are not in that set, so the inner loop stops
				// at the next label. For 17 E 89 23 89 S 77 there are two outer passes, and the
				// first has no statements.
				switch ((f == - 1)?jj_ntk():f)
				{
					
					case 17: 
					case 23:  {
						SwitchLabel();
						bool moreStatements = true;
						while (moreStatements)
						{
							switch ((f == - 1)?jj_ntk():f)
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
								case 97:  {
									BlockStatement();
									break;
								}
								
								default:  {
									jj_la1[100] = jj_gen;
									moreStatements = false;
									break;
								}
								
							}
						}
						break;
					}
					
					default:  {
						jj_la1[99] = jj_gen;
						moreLabels = false;
						break;
					}
					
				}
			}
			jj_consume_token(77);
		}
		
		public void  SwitchLabel()
		{
			// 17 takes an Expression before 89; 23 takes 89 directly. Any other kind fails with
			// slot 101.
			switch ((f == - 1)?jj_ntk():f)
			{
				
				case 17:  {
					jj_consume_token(17);
					Expression();
					jj_consume_token(89);
					break;
				}
				
				case 23:  {
					jj_consume_token(23);
					jj_consume_token(89);
					break;
				}
				
				default:  {
					jj_la1[101] = jj_gen;
					jj_consume_token(- 1);
					throw new JavaParseException();
				}
				
			}
		}
		
		public void  IfStatement()
		{
			jj_consume_token(34);
			jj_consume_token(74);
			Expression();
			jj_consume_token(75);
			Statement();
			// The nested Statement runs before this check, so an inner IfStatement consumes a 26
			// first, and an else attaches to the nearest if.
			switch ((f == - 1)?jj_ntk():f)
			{
				
				case 26:  {
					jj_consume_token(26);
					Statement();
					break;
				}
				
				default:  {
					jj_la1[102] = jj_gen;
					break;
				}
				
			}
		}
		
		/// <summary>
		/// Consumes 62 74 Expression 75 and a body Statement, with no closing 80.
		/// </summary>
		public void  WhileStatement()
		{
			jj_consume_token(62);
			jj_consume_token(74);
			Expression();
			jj_consume_token(75);
			Statement();
		}
		
		/// <summary>
		/// Unlike WhileStatement, the body comes before 62 74 Expression 75, and a closing 80 is
		/// required.
		/// </summary>
		public void  DoStatement()
		{
			jj_consume_token(24);
			Statement();
			jj_consume_token(62);
			jj_consume_token(74);
			Expression();
			jj_consume_token(75);
			jj_consume_token(80);
		}
		
		/// <summary>
		/// Parses three optional sections separated by two 80 tokens, then 75 and the body. For 32
		/// 74 80 80 75 S all three sections are skipped, writing slots 103, 104 and 105.
		/// </summary>
		public void  ForStatement()
		{
			jj_consume_token(32);
			jj_consume_token(74);
			switch ((f == - 1)?jj_ntk():f)
			{
				
				// 29 is listed here so that ForInit is entered for a declaration starting with 29,
				// even though ForInit's own switch leaves it out and relies on jj_2_29.
				case 14: 
				case 16: 
				case 19: 
				case 25: 
				case 28: 
				case 29: 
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
				case 96: 
				case 97:  {
					ForInit();
					break;
				}
				
				default:  {
					jj_la1[103] = jj_gen;
					break;
				}
				
			}
			jj_consume_token(80);
			switch ((f == - 1)?jj_ntk():f)
			{
				
				// The middle set includes 86, 87, 98 and 99, which the init and update sets leave
				// out.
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
				case 96: 
				case 97: 
				case 98: 
				case 99:  {
					Expression();
					break;
				}
				
				default:  {
					jj_la1[104] = jj_gen;
					break;
				}
				
			}
			jj_consume_token(80);
			switch ((f == - 1)?jj_ntk():f)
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
				case 96: 
				case 97:  {
					ForUpdate();
					break;
				}
				
				default:  {
					jj_la1[105] = jj_gen;
					break;
				}
				
			}
			jj_consume_token(75);
			Statement();
		}
		
		public void  ForInit()
		{
			// Same probe-first order as BlockStatement: the declaration is tried with an unbounded
			// jj_la before the expression list.
			if (jj_2_29(System.Int32.MaxValue))
			{
				LocalVariableDeclaration();
			}
			else
			{
				switch ((f == - 1)?jj_ntk():f)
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
					case 96: 
					case 97:  {
						StatementExpressionList();
						break;
					}
					
					default:  {
						jj_la1[106] = jj_gen;
						jj_consume_token(- 1);
						throw new JavaParseException();
					}
					
				}
			}
		}
		
		/// <summary>
		/// One or more StatementExpressions separated by 81; the terminator is left to the caller.
		/// </summary>
		public void  StatementExpressionList()
		{
			StatementExpression();
			bool more = true;
			while (more)
			{
				switch ((f == - 1)?jj_ntk():f)
				{
					
					case 81:  {
						jj_consume_token(81);
						StatementExpression();
						break;
					}
					
					default:  {
						jj_la1[107] = jj_gen;
						more = false;
						break;
					}
					
				}
			}
		}
		
		public void  ForUpdate()
		{
			StatementExpressionList();
		}
		
		public void  BreakStatement()
		{
			// Consumes 15, an optional single 71, then 80.
			jj_consume_token(15);
			switch ((f == - 1)?jj_ntk():f)
			{
				
				case 71:  {
					jj_consume_token(71);
					break;
				}
				
				default:  {
					jj_la1[108] = jj_gen;
					break;
				}
				
			}
			jj_consume_token(80);
		}
		
		public void  ContinueStatement()
		{
			// Same layout as BreakStatement, starting with 22 and using slot 109.
			jj_consume_token(22);
			switch ((f == - 1)?jj_ntk():f)
			{
				
				case 71:  {
					jj_consume_token(71);
					break;
				}
				
				default:  {
					jj_la1[109] = jj_gen;
					break;
				}
				
			}
			jj_consume_token(80);
		}
		
		public void  ReturnStatement()
		{
			// The Expression is optional here; in both forms 80 is required.
			jj_consume_token(48);
			switch ((f == - 1)?jj_ntk():f)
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
				case 96: 
				case 97: 
				case 98: 
				case 99:  {
					Expression();
					break;
				}
				
				default:  {
					jj_la1[110] = jj_gen;
					break;
				}
				
			}
			jj_consume_token(80);
		}
		
		public void  ThrowStatement()
		{
			// Unlike ReturnStatement, the Expression is required.
			jj_consume_token(55);
			Expression();
			jj_consume_token(80);
		}
		
		public void  SynchronizedStatement()
		{
			// The body must be a Block and not a general Statement.
			jj_consume_token(53);
			jj_consume_token(74);
			Expression();
			jj_consume_token(75);
			Block();
		}
		
		public void  TryStatement()
		{
			// After 59 and a Block, the loop accepts zero or more 18 clauses, each 74
			// FormalParameter 75 Block, and then an optional 30 Block. Slot 111 is written when
			// the loop ends, and slot 112 when no 30 follows.
			jj_consume_token(59);
			Block();
			bool more = true;
			while (more)
			{
				switch ((f == - 1)?jj_ntk():f)
				{
					
					case 18:  {
						jj_consume_token(18);
						jj_consume_token(74);
						FormalParameter(null, null);
						jj_consume_token(75);
						Block();
						break;
					}
					
					default:  {
						jj_la1[111] = jj_gen;
						more = false;
						break;
					}
					
				}
			}
			switch ((f == - 1)?jj_ntk():f)
			{
				
				case 30:  {
					jj_consume_token(30);
					Block();
					break;
				}
				
				default:  {
					jj_la1[112] = jj_gen;
					break;
				}
				
			}
		}
		
		/// <summary>
		/// Stores the bound in jj_la and starts both jj_scanpos and jj_lastpos at the current
		/// token, so each probe scans from the current token and not from where an earlier probe
		/// stopped. It returns true when jj_3_1 returns false or throws LookaheadSuccess. The
		/// finally block calls jj_save(0, xla) on every exit, including exceptions that propagate.
		/// </summary>
		private bool jj_2_1(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_1();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(0, xla);
			}
		}
		
		/// <summary>
		/// Same probe pattern; the jj_save index is always one less than the method's number, here
		/// 1.
		/// </summary>
		private bool jj_2_2(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_2();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(1, xla);
			}
		}
		
		/// <summary>
		/// Same pattern with jj_3_3, saving to index 2.
		/// </summary>
		private bool jj_2_3(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_3();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(2, xla);
			}
		}
		
		/// <summary>
		/// Same pattern with jj_3_4, saving to index 3.
		/// </summary>
		private bool jj_2_4(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_4();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(3, xla);
			}
		}
		
		/// <summary>
		/// Same pattern with jj_3_5, saving to index 4.
		/// </summary>
		private bool jj_2_5(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_5();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(4, xla);
			}
		}
		
		/// <summary>
		/// Same pattern with jj_3_6, saving to index 5.
		/// </summary>
		private bool jj_2_6(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_6();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(5, xla);
			}
		}
		
		/// <summary>
		/// Same pattern with jj_3_7, saving to index 6.
		/// </summary>
		private bool jj_2_7(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_7();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(6, xla);
			}
		}
		
		/// <summary>
		/// Same pattern with jj_3_8, saving to index 7.
		/// </summary>
		private bool jj_2_8(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_8();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(7, xla);
			}
		}
		
		/// <summary>
		/// Same pattern with jj_3_9, saving to index 8.
		/// </summary>
		private bool jj_2_9(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_9();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(8, xla);
			}
		}
		
		/// <summary>
		/// Same pattern with jj_3_10, saving to index 9.
		/// </summary>
		private bool jj_2_10(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_10();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(9, xla);
			}
		}
		
		/// <summary>
		/// Same pattern with jj_3_11, saving to index 10.
		/// </summary>
		private bool jj_2_11(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_11();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(10, xla);
			}
		}
		
		/// <summary>
		/// Same pattern with jj_3_12, saving to index 11.
		/// </summary>
		private bool jj_2_12(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_12();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(11, xla);
			}
		}
		
		/// <summary>
		/// Same pattern with jj_3_13, saving to index 12.
		/// </summary>
		private bool jj_2_13(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_13();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(12, xla);
			}
		}
		
		/// <summary>
		/// Same pattern with jj_3_14, saving to index 13.
		/// </summary>
		private bool jj_2_14(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_14();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(13, xla);
			}
		}
		
		/// <summary>
		/// Same pattern with jj_3_15, saving to index 14.
		/// </summary>
		private bool jj_2_15(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_15();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(14, xla);
			}
		}
		
		/// <summary>
		/// Same pattern with jj_3_16, saving to index 15.
		/// </summary>
		private bool jj_2_16(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_16();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(15, xla);
			}
		}
		
		/// <summary>
		/// Same pattern with jj_3_17, saving to index 16.
		/// </summary>
		private bool jj_2_17(int xla)
		{
			jj_la = xla; jj_lastpos = jj_scanpos = token;
			try
			{
				return !jj_3_17();
			}
			catch (JavaParser.LookaheadSuccess)
			{
				return true;
			}
			finally
			{
				jj_save(16, xla);
			}
		}
	}
}
