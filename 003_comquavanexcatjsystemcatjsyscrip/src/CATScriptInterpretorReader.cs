using System;

namespace com.quavanex.catjsystem.catjsyscriptengine
{
	/// <summary>
	/// The reading half of the interpretor: characters, values (strings, numbers, true/false/null,
	/// [..] arrays, variables) and function calls. A call f(..) goes to a public method f of a
	/// registered provider object, or to a public static method defun_f of a registered class.
	/// </summary>
	public partial class CATScriptInterpretor
	{
		/// <summary>Reads the next character into curChar (-1 at end), keeping line, column and line text.</summary>
		private void nextChar()
		{
			if (curChar == '\n')
			{
				lineNb++;
				colNb = 0;
				_curLine.setLength(0);
			}
			curChar = _input.read();
			if (curChar >= 0)
			{
				colNb++;
				if (curChar != '\n' && curChar != '\r')
					_curLine.append((char)curChar);
			}
		}

		/// <summary>Reads one value; word, when given, is the name already read by the caller.</summary>
		private Object readObject(System.String word)
		{
			skipChars(BLANK_CHARSET);
			if (word == null)
			{
				if (curChar == '"')
					return readString();
				if (curChar == '[')
					return readObjectsList('[', ']');
				if (curChar == '(')
				{
					nextChar();
					Object obj = processExpression(null);
					if (!readChar(')', BLANK_CHARSET))
						error(CATScriptError.RC_SYNTAX_ERROR, "')' expected.");
					return obj;
				}
				word = readUntil(BLANK_CHARSET + SEPARATOR_CHARSET + NEWLINE_CHARSET);
				if (word == null)
					error(CATScriptError.RC_SYNTAX_ERROR, "Value expected.");
			}
			if (curChar == '(')
				return processFunction(null, word);
			if (word == "null")
				return null;
			if (word == "true" || word == "false")
				return new java.lang.Boolean(word == "true");
			if (char.IsDigit(word[0]))
			{
				// '.' is a separator, so the decimals of a float follow as a second word
				if (curChar == '.')
				{
					nextChar();
					System.String dec = readUntil(BLANK_CHARSET + SEPARATOR_CHARSET + NEWLINE_CHARSET);
					float f = 0;
					if (dec == null || !float.TryParse(word + "." + dec, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f))
						error(CATScriptError.RC_SYNTAX_ERROR, "Bad number: " + word + "." + dec);
					return new java.lang.Float(f);
				}
				int i;
				if (!int.TryParse(word, out i))
					error(CATScriptError.RC_SYNTAX_ERROR, "Bad number: " + word);
				return new java.lang.Integer(i);
			}
			Object val = _localVariables.get(word);
			if (val == null)
				error(CATScriptError.RC_SYNTAX_ERROR, "Variable [" + word + "] not defined.");
			return (val != NULLVAL) ? val : null;
		}

		/// <summary>Calls functionName with the arguments in brackets, on obj or, when obj is null, on the providers.</summary>
		private Object processFunction(Object obj, System.String functionName)
		{
			Object[] args = readObjectsList('(', ')');
			Object[] found = null;
			Object target = obj;
			if (obj != null)
				found = GetMethodAndArgs(obj, functionName, args, obj is java.lang.Class);
			else
			{
				for (int i = 0; found == null && i < _staticFunctionProviders.size(); i++)
				{
					target = _staticFunctionProviders.elementAt(i);
					found = GetMethodAndArgs(target, functionName, args, false);
				}
				for (int i = 0; found == null && i < _classFunctionProviders.size(); i++)
				{
					target = null;
					found = GetMethodAndArgs(_classFunctionProviders.elementAt(i), _staticFunctionPrefix + functionName, args, true);
				}
			}
			if (found == null)
			{
				error(CATScriptError.RC_FUNCTION_NOT_FOUND, "Function [" + functionName + "] not found.");
				return null;
			}
			try
			{
				return ((java.lang.reflect.Method)found[0]).invoke(target, (Object[])found[1]);
			}
			catch (java.lang.reflect.InvocationTargetException e)
			{
				Exception cause = e.getTargetException();
				rethrow("Function [" + functionName + "] failed", cause is java.lang.Throwable ? (java.lang.Throwable)cause : new java.lang.Throwable(cause));
			}
			catch (java.lang.IllegalAccessException e)
			{
				rethrow("Function [" + functionName + "] not authorized", e);
			}
			return null;
		}

		/// <summary>
		/// Converts obj to type among String, Integer, Float, Boolean and Character; null when it cannot.
		/// distance[0], when given, grows by 1 for each conversion made.
		/// </summary>
		public static Object convert(Object obj, java.lang.Class type, int[] distance)
		{
			if (obj == null || type.isInstance(obj))
				return obj;
			if (distance != null)
				distance[0]++;
			System.String s = (obj is System.String) ? (System.String)obj : obj.ToString();
			if (type == java.lang.Class.FromType(typeof(System.String)))
				return s;
			try
			{
				if (type == java.lang.Class.FromType(typeof(java.lang.Integer)))
				{
					if (obj is java.lang.Float)
						return new java.lang.Integer((int)((java.lang.Float)obj).floatValue());
					return new java.lang.Integer(int.Parse(s));
				}
				if (type == java.lang.Class.FromType(typeof(java.lang.Float)))
				{
					if (obj is java.lang.Integer)
						return new java.lang.Float(((java.lang.Integer)obj).intValue());
					return new java.lang.Float(float.Parse(s, System.Globalization.CultureInfo.InvariantCulture));
				}
			}
			catch (FormatException)
			{
				return null;
			}
			if (type == java.lang.Class.FromType(typeof(java.lang.Boolean)))
			{
				if (s == "true" || s == "false")
					return new java.lang.Boolean(s == "true");
				return null;
			}
			if (type == java.lang.Class.FromType(typeof(java.lang.Character)) && s.Length == 1)
				return new java.lang.Character(s[0]);
			return null;
		}
	}

	public partial class CATScriptWriter
	{
		/// <summary>The script text of a value: the form CATScriptInterpretor reads back.</summary>
		private System.String serializeObj(Object iObj)
		{
			if (iObj == null)
				return "null";
			if (iObj is System.String)
				return serialize((System.String)iObj);
			if (iObj is java.lang.Character)
				return serialize(iObj.ToString());
			if (iObj is Object[])
			{
				Object[] objs = (Object[])iObj;
				java.lang.StringBuffer buf = new java.lang.StringBuffer(_language == JAVA ? "new Object[]{" : "[");
				for (int i = 0; i < objs.Length; i++)
				{
					if (i > 0)
						buf.append(", ");
					buf.append(serializeObj(objs[i]));
				}
				return buf.append(_language == JAVA ? "}" : "]").ToString();
			}
			if (_language == JAVA && (iObj is java.lang.Integer || iObj is java.lang.Float || iObj is java.lang.Boolean))
				return "new " + getPackageAndName(com.ms.vjsharp.lang.ObjectImpl.getClass(iObj))[1] + "(" + iObj + ")";
			return iObj.ToString();
		}
	}
}
