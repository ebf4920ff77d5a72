/*
 * Interprets a script read one character at a time from an InputStream, using recursive descent
 * over a single lookahead character in curChar. run primes that lookahead, then calls processBlock
 * until the input ends. processBlock handles optional braces and hands each statement to
 * processInstruction, which handles comments, var declarations and assignments, if/for, and dotted
 * object expressions. Expressions flow through processExpression and processObject into reflective
 * field reads and method calls, and GetMethodAndArgs chooses among overloads by a
 * conversion-distance score. Parse errors go through error or rethrow, which record the position
 * and then throw CATScriptError.
 */
using System;
using com.quavanex.catjsystem.catjsyscriptengine;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjsystem.catjsyscriptengine
{
	
	public partial class CATScriptInterpretor
	{
		private java.io.InputStream _input;
		
		/// <summary>
		/// Maps variable names to values. Hashtable rejects null values, so a null result is stored
		/// as the NULLVAL sentinel.
		/// </summary>
		private java.util.Hashtable _localVariables;
		private static Object NULLVAL = new Object();

		/// <summary>
		/// Holds provider instances added by addFunctionsProvider, while the next vector holds
		/// Class objects added by addStaticFunctionsProvider.
		/// </summary>
		private java.util.Vector _staticFunctionProviders;
		private java.util.Vector _classFunctionProviders;
		
		private Object _typesConverter;
		
		/// <summary>
		/// The interpreter registers itself as the first instance provider. lineNb starts at 1 and
		/// colNb at 0 because no character has been read yet.
		/// </summary>
		public CATScriptInterpretor(java.io.InputStream iScriptStream)
		{
			_input = iScriptStream;
			
			// Initialize the line number the first time we read a character
			lineNb = 1;
			// This tells us where we are on the line
			colNb = 0; // Start at zero because we have not inputted any characters
			
			_staticFunctionProviders = new java.util.Vector();
			_classFunctionProviders = new java.util.Vector();

			_localVariables = new java.util.Hashtable();
			_typesConverter = this;

			_buffer = new java.lang.StringBuffer();
			_curLine = new java.lang.StringBuffer();
			
			addFunctionsProvider(this);
		}
		
		public virtual void  addStaticFunctionsProvider(java.lang.Class iClass)
		{
			_classFunctionProviders.addElement(iClass);
		}
		
		// Add an instance of an instance of a class that has public methods
		public virtual void  addFunctionsProvider(Object iProvider)
		{
			_staticFunctionProviders.addElement(iProvider);
		}
		
		/// <summary>
		/// nextChar must run first so that curChar holds the first character before any parsing.
		/// The loop stops when processBlock sees end of input (-1).
		/// </summary>
		public virtual void  run()
		{
			nextChar();
			while (processBlock())
				;
		}
		
		/// <summary>
		/// Skips any characters in skip, then consumes c only if it matches. On a mismatch curChar
		/// is left in place, so callers can test other characters next.
		/// </summary>
		private bool readChar(char c, System.String skip)
		{
			if (skip != null)
				skipChars(skip);
			if (curChar != c)
				return false;
			nextChar();
			return true;
		}
		
		private void  skipChars(System.String chars)
		{
			while (curChar >= 0 && com.ms.vjsharp.lang.StringImpl.indexOf(chars, curChar) >= 0)
				nextChar();
		}
		
		/// <summary>
		/// Returns null instead of an empty string when nothing was consumed, for example when
		/// curChar is already a separator. The shared _buffer is overwritten on each call.
		/// </summary>
		private System.String readUntil(System.String chars)
		{
			_buffer.setLength(0);
			while (curChar >= 0 && com.ms.vjsharp.lang.StringImpl.indexOf(chars, curChar) < 0)
			{
				_buffer.append((char) curChar);
				nextChar();
			}
			if (_buffer.length() == 0)
				return null;
			return _buffer.ToString();
		}
		
		/// <summary>
		/// Braces are optional. Without '{', instructions are read until a '}' or the end of input,
		/// and the closing-bracket check runs only if an opening one was read.
		/// </summary>
		private bool processBlock()
		{
			if (curChar == - 1)
				return false;
			
			bool b = readChar('{', BLANK_CHARSET + NEWLINE_CHARSET);
			
			while (processInstruction())
				;
			
			if (b)
			{
				if (!readChar('}', BLANK_CHARSET + NEWLINE_CHARSET))
					error(CATScriptError.RC_SYNTAX_ERROR, "Closing bracket expected");
			}
			
			return true;
		}
		
		/// <summary>
		/// Returns false at end of input or in front of '}', which ends the enclosing block's loop.
		/// Every other path either returns true or throws through error.
		/// </summary>
		private bool processInstruction()
		{
			skipChars(BLANK_CHARSET + NEWLINE_CHARSET);
			if (curChar == - 1)
				return false;
			
			// The word ends at a blank, a separator or a newline, so "a.b(1);" yields "a" and
			// leaves curChar at '.'.
			System.String word = readUntil(BLANK_CHARSET + SEPARATOR_CHARSET + NEWLINE_CHARSET);
			skipChars(BLANK_CHARSET);
			
			if (word == null)
			{
				if (curChar == '{')
					return processBlock();
				if (readChar(';', BLANK_CHARSET))
					return true;
				// A '}' ends the instructions of a block, which processBlock then reads.
				if (curChar == '}')
					return false;
				error(CATScriptError.RC_SYNTAX_ERROR, "Unexpected char");
			}
			else
			{
				// This is a comment line
				if (com.ms.vjsharp.lang.StringImpl.startsWith(word,COMMENT_LINE_TAG))
				{
					readUntil(NEWLINE_CHARSET);
					return true;
				}
				
				// This is a variable assignement or a variable declaration
				if (com.ms.vjsharp.lang.StringImpl.equals(word,"var") || (curChar == '='))
				{
					System.String varName = null;
					bool newVariable;
					
					if (curChar == '=')
					{
						newVariable = false;
						varName = word;
					}
					else
					{
						newVariable = true;
						varName = readUntil(BLANK_CHARSET + SEPARATOR_CHARSET);
						if (varName == null)
							error(CATScriptError.RC_SYNTAX_ERROR, "Variable name is null.");
					}
					
					if (!readChar('=', BLANK_CHARSET))
						error(CATScriptError.RC_SYNTAX_ERROR, "'=' expected.");
					// A variable that was assigned null holds NULLVAL, so it still counts as
					// defined and cannot be declared again.
					if ((newVariable) && (_localVariables.get(varName) != null))
						error(CATScriptError.RC_SYNTAX_ERROR, "Variable [" + varName + "] already defined");
					
					Object obj = processExpression(null);
					_localVariables.put(varName, (obj != null)?obj:NULLVAL);
					
					if (!readChar(';', BLANK_CHARSET))
						error(CATScriptError.RC_SYNTAX_ERROR, "';' expected.");
					return true;
				}
				
				// This is an "if" statement
				if (com.ms.vjsharp.lang.StringImpl.equals(word,"if"))
				{
					processIf();
					return true;
				}
				
				// This is a "for" statement
				if (com.ms.vjsharp.lang.StringImpl.equals(word,"for"))
				{
					processFor();
					return true;
				}
				
				// Any other word starts an object expression such as a method call. Its value is
				// discarded, and only the ';' is required after it.
				processObject(word);
				skipChars(BLANK_CHARSET);
				
				if (readChar(';', BLANK_CHARSET))
					return true;
				error(CATScriptError.RC_SYNTAX_ERROR, "';' or '=' expected.");
			}
			
			return true;
		}
		
		private void  processIf()
		{
			System.Console.Out.WriteLine("- processIf");
		}
		
		private void  processFor()
		{
			System.Console.Out.WriteLine("- processFor");
		}
		
		/// <summary>
		/// Folds operators left to right, so "1 + 2 + 3" becomes (1 + 2) + 3. Blanks are skipped
		/// before each operator test, which is why readChar gets no skip set.
		/// </summary>
		private Object processExpression(System.String word)
		{
			Object result = processObject(word);
			while (true)
			{
				skipChars(BLANK_CHARSET);
				if (readChar('+', null))
					result = processPlusOp(result, processObject(null));
				else if (readChar('-', null))
					result = processMinusOp(result, processObject(null));
				else
					return result;
			}
		}
		
		/// <summary>
		/// The type of the left operand decides the operation, and the right operand is converted
		/// to that type. Integer 1 + "2" succeeds only if convert returns an Integer. A String on
		/// the left concatenates the converted right operand.
		/// </summary>
		private Object processPlusOp(Object left, Object right)
		{
			if (left == null)
				error(CATScriptError.RC_SYNTAX_ERROR, "First + operand is null.");
			
			if (left is java.lang.Integer)
			{
				java.lang.Integer converted = (java.lang.Integer) convert(right , java.lang.Class.FromType(typeof(java.lang.Integer)));
				if (converted == null)
					error( CATScriptError.RC_SYNTAX_ERROR, "Second + operand can't be converted to Integer.");
				return new java.lang.Integer(((java.lang.Integer) left).intValue() + converted.intValue());
			}
			
			if (left is java.lang.Float)
			{
				java.lang.Float converted = (java.lang.Float) convert( right , java.lang.Class.FromType(typeof(java.lang.Float)));
				if (converted == null)
					error( CATScriptError.RC_SYNTAX_ERROR, "Second + operand can't be converted to Float.");
				return new java.lang.Float(((java.lang.Float) left).floatValue() + converted.floatValue());
			}
			
			if (left is System.String)
			{
				System.String converted = (System.String) convert( right , java.lang.Class.FromType(typeof(System.String)));
				return new java.lang.StringBuffer().append((System.String) left).append(converted).ToString();
			}
			
			error(CATScriptError.RC_SYNTAX_ERROR, "Bad + operand type: [" + com.ms.vjsharp.lang.ObjectImpl.getClass(left).getName() + "].");
			return null;
		}
		
		private Object processMinusOp(Object left, Object right)
		{
			return null;
		}
		
		/// <summary>
		/// After the first object, each '.' is followed by a name. A '(' right after the name makes
		/// it a method call, otherwise a field read. "a.b.c(1)" reads field b of a, then calls c on
		/// the result.
		/// </summary>
		private Object processObject(System.String word)
		{
			Object obj = readObject(word);
			
			while (readChar('.', null))
			
			{
				if (obj == null)
					error(CATScriptError.RC_SYNTAX_ERROR, "Null pointer exception.");
				
				word = readUntil(BLANK_CHARSET + SEPARATOR_CHARSET + NEWLINE_CHARSET);
				if (curChar == '(')
					obj = processFunction(obj, word);
				else
					obj = processAttribute(obj, word);
			}
			
			return obj;
		}
		
		/// <summary>
		/// Arrays expose only "length". Any other object goes through Class.getField, which finds
		/// only public fields. Reflection failures are wrapped through rethrow.
		/// </summary>
		private Object processAttribute(Object obj, System.String attrName)
		{
			if (obj == null)
				error(CATScriptError.RC_SYNTAX_ERROR, "Null pointer exception.");
			try
			{
				java.lang.Class c = com.ms.vjsharp.lang.ObjectImpl.getClass(obj);
				if (c.isArray())
				{
					if (com.ms.vjsharp.lang.StringImpl.equals(attrName,"length"))
						return new java.lang.Integer(java.lang.reflect.Array.getLength(obj));
					error(CATScriptError.RC_FUNCTION_NOT_FOUND, "Attribute [" + attrName + "] does not exist for array types.");
				}
				else
				{
					java.lang.reflect.Field f = c.getField(attrName);
					return f.get(obj);
				}
			}
			catch (java.lang.NoSuchFieldException e)
			{
				rethrow("Attribute [" + attrName + "] not found on [" + com.ms.vjsharp.lang.ObjectImpl.getClass(obj).getName() + "]", e);
			}
			catch (java.lang.IllegalAccessException e)
			{
				rethrow("Attribute [" + attrName + "] not authorized on [" + com.ms.vjsharp.lang.ObjectImpl.getClass(obj).getName() + "]", e);
			}
			return null;
		}
		
		/// <summary>
		/// "(1, 2)" yields [1, 2] and "()" yields an empty array. A missing comma between items
		/// raises an error. Null results pass through NULLVAL and are turned back into null
		/// entries.
		/// </summary>
		private Object[] readObjectsList(char open, char close)
		{
			if (!readChar(open, BLANK_CHARSET))
				error(CATScriptError.RC_SYNTAX_ERROR, "Opening bracket expected: " + open);
			
			java.util.Vector v = new java.util.Vector();
			
			bool first = true;
			while (true)
			{
				if (readChar(close, BLANK_CHARSET))
					break;
				
				if (first)
					first = false;
				else if (!readChar(',', BLANK_CHARSET))
					error(CATScriptError.RC_SYNTAX_ERROR, "',' or '" + close + "' expected");
				Object obj = processExpression(null);
				v.addElement((obj != null)?obj:NULLVAL);
			};
			
			Object [] objs = new Object[v.size()];
			for (int i = 0; i < v.size(); i++)
			{
				Object obj = v.elementAt(i);
				objs[i] = (obj != NULLVAL)?obj:null;
			}
			
			return objs;
		}
		
		private java.lang.StringBuffer _curLine;
		
		/// <summary>
		/// curChar holds the current lookahead character, with -1 meaning end of input.
		/// </summary>
		private int curChar;
		private int lineNb;
		private int colNb;
		private java.lang.StringBuffer _buffer;
		
		// Read a String surrounded with double-quotes
		private System.String readString()
		{
			if (!readChar('"', BLANK_CHARSET))
				error(CATScriptError.RC_SYNTAX_ERROR, "String must be enclosed by double-quotes");

			_buffer.setLength(0);
			java.lang.StringBuffer buf = this._buffer;
			
			// Reading stops at an unescaped quote or at end of input; the escape character followed by a
			// table letter becomes the original character, e.g. ~n becomes a newline.
			while (curChar >= 0 && curChar != '"')
			{
				char c = (char) curChar;
				
				// We have found a special character
				if (curChar == CATScriptWriter._specialChar)
				{
					nextChar();
					c = (char) curChar;
					
					// Loop through our conversion table
					for (int j = 0; j < CATScriptWriter._stringEncoderTab.Length; j++)
					{
						// Search for a specific sequence
						if (curChar == CATScriptWriter._stringEncoderTab[j][1])
						{
							c = CATScriptWriter._stringEncoderTab[j][0];
							break;
						}
					}
				}
				
				// Add the character
				buf.append(c);
				nextChar();
			}

			// Read the closing double-quotes
			nextChar();

			return buf.ToString();
		}
		
		public static System.String COMMENT_LINE_TAG = "//";
		private static System.String BLANK_CHARSET = " \t";
		/// <summary>
		/// '+' and '-' are separators so that operators end a word, as in "a+1".
		/// </summary>
		private static System.String SEPARATOR_CHARSET = "=;.,()[]{}+-\"'";
		private static System.String NEWLINE_CHARSET = "\r\n";
		
		private static System.String _staticFunctionPrefix = "defun_";
		
		/*
		* Return an argument list that matches the method and a list of objects
		* for the actual call.
		*/
		public static System.Object[] GetMethodAndArgs(System.Object obj, System.String functionName, System.Object[] args, bool lookForClassMethod)
		{
			java.lang.reflect.Method [] methods = null;
			if (lookForClassMethod)
				methods = ((java.lang.Class) obj).getMethods();
			else
				methods = com.ms.vjsharp.lang.ObjectImpl.getClass(obj).getMethods();
			
			int minDisjoinctNumber = Int32.MaxValue;
			Object [] minDisjoinctArgsList = null;
			
			for (int i = 0; i < methods.Length; i++)
			{
				if (!com.ms.vjsharp.lang.StringImpl.equals(methods[i].getName(),functionName))
					continue;
				
				if (lookForClassMethod)
				{
					int modif = methods[i].getModifiers();
					if (!java.lang.reflect.Modifier.isStatic(modif))
						continue;
				}
				
				java.lang.Class [] paramTypes = methods[i].getParameterTypes();
				if (paramTypes.Length < args.Length)
					continue;
				
				bool match = true;
				int disjoinctNumber = 100 * (paramTypes.Length - args.Length);
				Object [] argsList = new Object[paramTypes.Length];
				
				for (int j = 0; j < args.Length; j++)
				{
					if (args[j] == null)
					{
						argsList[j] = null;
						continue;
					}

					// Only int, boolean, float and char are mapped to wrapper classes. Any other
					// primitive parameter gives null here, which rejects the method.
					java.lang.Class argType = getNonPrimitiveClass(paramTypes[j]);
					if (argType == null) {
						match = false;
						break;
					}
					if (argType.isInstance(args[j]))
						argsList[j] = args[j];
					else
					{
						// Try to convert the object to required Class
						int[] distance = new int[1];
						distance[0] = 0;

						Object convObj = convert(args[j], argType, distance);
						if (convObj == null)
						{
							match = false;
							break;
						}
						disjoinctNumber += distance[0];
						argsList[j] = convObj;
					}
				}

				if ((match) && (disjoinctNumber < minDisjoinctNumber))
				{
					minDisjoinctNumber = disjoinctNumber;
					minDisjoinctArgsList = new Object[] { methods[i], argsList };
				}
			}

			return minDisjoinctArgsList;
		}

		// This is used to convert primitive types to java classes
		// because there is no way to get this information through
		// reflection.
		private static java.lang.Class getNonPrimitiveClass(java.lang.Class type)
		{
			if (type.isPrimitive())
			{
				if (type == java.lang.Integer.TYPE)
					return java.lang.Class.FromType(typeof(java.lang.Integer));
				else if (type == java.lang.Boolean.TYPE)
					return java.lang.Class.FromType(typeof(java.lang.Boolean));
				else if (type == java.lang.Float.TYPE)
					return java.lang.Class.FromType(typeof(java.lang.Float));
				else if (type == java.lang.Character.TYPE)
					return java.lang.Class.FromType(typeof(java.lang.Character));
			}
			else
				return type;
			return null;
		}

		/// <summary>
		/// Passes null because the caller has no use for the distance.
		/// </summary>
		private static Object convert(Object obj, java.lang.Class type)
		{
			return com.quavanex.catjsystem.catjsyscriptengine.CATScriptInterpretor.convert(obj, type, null);
		}

		/// <summary>
		/// Line and column are captured before the rest of the line is read, so they point at where
		/// parsing stopped, not at the line end. The method always throws, so code that follows a
		/// call to it does not run.
		/// </summary>
		private void  error(int type, System.String message)
		{
			// Get the line the caused the error
			int errorLine = lineNb;
			int errorChar = colNb;
			readUntil(NEWLINE_CHARSET);
			throw new CATScriptError(type, message, errorLine, errorChar, _curLine.ToString());
		}
		
		/// <summary>
		/// Same position capture as error, but the cause is wrapped, so the code becomes
		/// RC_APPLICATION_ERROR.
		/// </summary>
		private void  rethrow(System.String message, java.lang.Throwable th)
		{
			// Get the line the caused the error
			int errorLine = lineNb;
			int errorChar = colNb;
			readUntil(NEWLINE_CHARSET);
			throw new CATScriptError(th, message, errorLine, errorChar, _curLine.ToString());
		}
		
		/// <summary>
		/// Prints each argument's index and value, with its class name when it is not null, or
		/// "NULL" for a null array.
		/// </summary>
		private void  dumpArgs(System.Object[] args)
		{
			if (args == null)
			{
				System.Console.Out.WriteLine("NULL");
				return ;
			}
			for (int i = 0; i < args.Length; i++)
				System.Console.Out.WriteLine(" -" + i + ": " + args[i] + ((args[i] != null)?(" (" + com.ms.vjsharp.lang.ObjectImpl.getClass(args[i]).getName() + ")"):""));
		}
	}
}
