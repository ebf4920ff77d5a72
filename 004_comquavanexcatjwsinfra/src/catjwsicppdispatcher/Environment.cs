/*
 * Parses a length-prefixed encoding of variables into a Hashtable and hands setup to the
 * CppEnvironment singleton. convertToMap reads the whole string, collects tokens in order, then
 * pairs them as key and value, and every malformed input surfaces as IllegalArgumentException. The
 * class has only static members, and the private constructor keeps it from being instantiated or
 * subclassed elsewhere.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.io;
using java.lang;
using java.util;

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
	public abstract partial class Environment
	{
		private Environment()
		{
		}

		/// <summary>
		/// Each token is a run of decimal digits, one separator character, then exactly that many
		/// characters. Tokens at even positions become keys and the following ones become values,
		/// so the tokens HOME and /u give one entry HOME to /u. An empty input gives an empty
		/// table, and a repeated key keeps its last value.
		/// </summary>
		public static Hashtable convertToMap(string encodedVariables)
		{
			Hashtable hashtable = new Hashtable();
			StringReader stringReader = new StringReader(encodedVariables);
			try
			{
				Vector vector = new Vector();
				StringBuffer stringBuffer = new StringBuffer();
				while (true)
				{
					int ch = stringReader.read();
					if (ch == -1)
					{
						break;
					}
					if (Character.isDigit((char)ch))
					{
						stringBuffer.append((char)ch);
					}
					else
					{
						// Any other non-digit character rejects the input. A separator with no
						// digits before it makes parseInt throw NumberFormatException instead.
						if (ch != 59)
						{
							throw new IllegalArgumentException("Invalid environment");
						}
						int length = Integer.parseInt(stringBuffer.ToString());
						stringBuffer = new StringBuffer();
						// A zero length adds an empty string, so "0;" does not shift the
						// key and value pairing.
						if (length > 0)
						{
							char[] chars = new char[length];
							if (stringReader.read(chars, 0, length) != length)
							{
								throw new IllegalArgumentException("Invalid environment");
							}
							vector.addElement(StringImpl.createString(chars));
						}
						else
						{
							vector.addElement("");
						}
					}
				}
				// An odd token count would leave a key without a value.
				if (vector.size() % 2 == 1)
				{
					throw new IllegalArgumentException("Invalid environment");
				}
				int i = 0;
				int count = vector.size();
				while (i < count)
				{
					string key = (string)vector.elementAt(i);
					string value = (string)vector.elementAt(i + 1);
					hashtable.put(key, value);
					i += 2;
				}
			}
			catch (IOException)
			{
				throw new IllegalArgumentException("Invalid environment");
			}
			return hashtable;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}

		public static void setup()
		{
			CppEnvironment.getInstance().setup();
		}

		public const string CATJWS_TRACE_FILE = "CATJWS_TRACE_FILE";

		public const string CATJWS_TRACE_LIST = "CATJWS_TRACE_LIST";

		public const string TRACENAME = "CATJWSCPP";

		private static bool _initialized;

		private static com.quavanex.catjsystem.CATSession _session;

		private static com.quavanex.catjsystem.catjsyenv.CATEnvironment _env;

		private static com.quavanex.catjsystem.CATTrace _trace;
	}
}
