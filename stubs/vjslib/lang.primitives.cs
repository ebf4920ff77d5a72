// Replacement for the J# runtime (vjslib): java.lang boxed primitives (Integer, Long, Short, Byte, Float,
// Double, Boolean, Character, Void) with Java's parsing rules.
using System.Globalization;
using Sys = global::System;

namespace java.lang
{
    public abstract class Number
    {
        public abstract int intValue(); public abstract long longValue(); public abstract float floatValue(); public abstract double doubleValue();
        public virtual short shortValue() => (short)intValue();
        public virtual sbyte byteValue() => (sbyte)intValue();
        internal static long parse(string s, int radix, long min, long max)
        {
            if (s == null) throw new NumberFormatException("null");
            if (radix < 2 || radix > 36 || s.Length == 0) throw new NumberFormatException("For input string: \"" + s + "\"");
            int i = 0; bool neg = false;
            if (s[0] == '-' || s[0] == '+') { neg = s[0] == '-'; i = 1; if (s.Length == 1) throw new NumberFormatException("For input string: \"" + s + "\""); }
            decimal v = 0;
            for (; i < s.Length; i++)
            {
                int d = Character.digit(s[i], radix);
                if (d < 0) throw new NumberFormatException("For input string: \"" + s + "\"");
                v = v * radix + d;
                if (v > (decimal)max + 1) throw new NumberFormatException("For input string: \"" + s + "\"");
            }
            if (neg) v = -v;
            if (v < min || v > max) throw new NumberFormatException("For input string: \"" + s + "\"");
            return (long)v;
        }
        internal static double parseDouble(string s)
        {
            if (s == null) throw new NullPointerException();
            string t = s.Trim();
            if (t.Length > 0 && "fFdD".IndexOf(t[t.Length - 1]) >= 0) t = t.Substring(0, t.Length - 1);
            if (t == "NaN") return double.NaN;
            if (t == "Infinity" || t == "+Infinity") return double.PositiveInfinity;
            if (t == "-Infinity") return double.NegativeInfinity;
            if (t.Length == 0 || !double.TryParse(t, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out double d))
                throw new NumberFormatException("For input string: \"" + s + "\"");
            return d;
        }
    }

    public sealed class Integer : Number, Comparable
    {
        public const int MIN_VALUE = int.MinValue, MAX_VALUE = int.MaxValue;
        public static readonly Class TYPE = Class.FromType(typeof(int));
        readonly int value;
        public Integer(int value) { this.value = value; }
        public Integer(string s) { value = parseInt(s); }
        public static int parseInt(string s) => parseInt(s, 10);
        public static int parseInt(string s, int radix) => (int)parse(s, radix, int.MinValue, int.MaxValue);
        public static Integer valueOf(string s) => new Integer(parseInt(s));
        public static Integer valueOf(string s, int radix) => new Integer(parseInt(s, radix));
        public static Integer valueOf(int i) => new Integer(i);
        public static string toString(int i) => i.ToString(CultureInfo.InvariantCulture);
        public static string toString(int i, int radix) => Long.toString(i, radix);
        public static string toHexString(int i) => Sys.Convert.ToString(i, 16);
        public override int intValue() => value; public override long longValue() => value; public override float floatValue() => value; public override double doubleValue() => value;
        public int compareTo(object o) { int v = ((Integer)o).value; return value < v ? -1 : value == v ? 0 : 1; }
        public override bool Equals(object o) => o is Integer i && i.value == value;
        public override int GetHashCode() => value;
        public override string ToString() => toString(value);
    }

    public sealed class Long : Number, Comparable
    {
        public const long MIN_VALUE = long.MinValue, MAX_VALUE = long.MaxValue;
        public static readonly Class TYPE = Class.FromType(typeof(long));
        readonly long value;
        public Long(long value) { this.value = value; }
        public Long(string s) { value = parseLong(s); }
        public static long parseLong(string s) => parse(s, 10, long.MinValue, long.MaxValue);
        public static long parseLong(string s, int radix) => parse(s, radix, long.MinValue, long.MaxValue);
        public static Long valueOf(string s) => new Long(parseLong(s));
        public static Long valueOf(long l) => new Long(l);
        public static string toString(long l) => l.ToString(CultureInfo.InvariantCulture);
        public static string toString(long l, int radix)
        {
            if (radix < 2 || radix > 36) radix = 10;
            if (l == 0) return "0";
            var sb = new Sys.Text.StringBuilder(); bool neg = l < 0;
            while (l != 0) { int d = (int)Sys.Math.Abs(l % radix); sb.Insert(0, Character.forDigit(d, radix)); l /= radix; }
            return (neg ? "-" : "") + sb;
        }
        public static string toHexString(long l) => Sys.Convert.ToString(l, 16);
        public override int intValue() => (int)value; public override long longValue() => value; public override float floatValue() => value; public override double doubleValue() => value;
        public int compareTo(object o) { long v = ((Long)o).value; return value < v ? -1 : value == v ? 0 : 1; }
        public override bool Equals(object o) => o is Long i && i.value == value;
        public override int GetHashCode() => (int)(value ^ (long)((ulong)value >> 32));
        public override string ToString() => toString(value);
    }

    public sealed class Short : Number, Comparable
    {
        public const short MIN_VALUE = short.MinValue, MAX_VALUE = short.MaxValue;
        public static readonly Class TYPE = Class.FromType(typeof(short));
        readonly short value;
        public Short(short value) { this.value = value; }
        public static short parseShort(string s) => (short)parse(s, 10, short.MinValue, short.MaxValue);
        public static Short valueOf(string s) => new Short(parseShort(s));
        public static string toString(short s) => s.ToString(CultureInfo.InvariantCulture);
        public override int intValue() => value; public override long longValue() => value; public override float floatValue() => value; public override double doubleValue() => value;
        public override short shortValue() => value;
        public int compareTo(object o) => value - ((Short)o).value;
        public override bool Equals(object o) => o is Short i && i.value == value;
        public override int GetHashCode() => value;
        public override string ToString() => toString(value);
    }

    public sealed class Byte : Number, Comparable
    {
        public const sbyte MIN_VALUE = sbyte.MinValue, MAX_VALUE = sbyte.MaxValue;
        public static readonly Class TYPE = Class.FromType(typeof(sbyte));
        readonly sbyte value;
        public Byte(sbyte value) { this.value = value; }
        public static sbyte parseByte(string s) => (sbyte)parse(s, 10, sbyte.MinValue, sbyte.MaxValue);
        public static Byte valueOf(string s) => new Byte(parseByte(s));
        public static string toString(sbyte b) => b.ToString(CultureInfo.InvariantCulture);
        public override int intValue() => value; public override long longValue() => value; public override float floatValue() => value; public override double doubleValue() => value;
        public override sbyte byteValue() => value;
        public int compareTo(object o) => value - ((Byte)o).value;
        public override bool Equals(object o) => o is Byte i && i.value == value;
        public override int GetHashCode() => value;
        public override string ToString() => toString(value);
    }

    public sealed class Double : Number, Comparable
    {
        public const double MIN_VALUE = double.Epsilon, MAX_VALUE = double.MaxValue, NaN = double.NaN;
        public static readonly Class TYPE = Class.FromType(typeof(double));
        readonly double value;
        public Double(double value) { this.value = value; }
        public Double(string s) { value = parseDouble(s); }
        public static new double parseDouble(string s) => Number.parseDouble(s);
        public static Double valueOf(string s) => new Double(parseDouble(s));
        public static string toString(double d) => StringValue.of(d);
        public override int intValue() => (int)value; public override long longValue() => (long)value; public override float floatValue() => (float)value; public override double doubleValue() => value;
        /// <summary>
        /// double.CompareTo ranks NaN below every other value and treats -0.0 and 0.0 as equal,
        /// while Java's Double.compareTo ranks NaN above positive infinity and -0.0 below 0.0, so
        /// sorted orders can differ.
        /// </summary>
        public int compareTo(object o) => value.CompareTo(((Double)o).value);
        /// <summary>
        /// double.Equals reports -0.0 and 0.0 as equal, which Java's Double.equals does not.
        /// </summary>
        public override bool Equals(object o) => o is Double i && i.value.Equals(value);
        public override int GetHashCode() => value.GetHashCode();
        public override string ToString() => toString(value);
    }

    public sealed class Float : Number, Comparable
    {
        public const float MIN_VALUE = float.Epsilon, MAX_VALUE = float.MaxValue, NaN = float.NaN;
        public static readonly Class TYPE = Class.FromType(typeof(float));
        readonly float value;
        public Float(float value) { this.value = value; }
        public Float(double value) { this.value = (float)value; }
        public Float(string s) { value = parseFloat(s); }
        public static float parseFloat(string s) => (float)parseDouble(s);
        public static Float valueOf(string s) => new Float(parseFloat(s));
        public static string toString(float f) => StringValue.of(f);
        public override int intValue() => (int)value; public override long longValue() => (long)value; public override float floatValue() => value; public override double doubleValue() => value;
        /// <summary>
        /// Uses the same NaN and signed-zero ordering as Double.compareTo above, which differs from
        /// Java's Float.compareTo.
        /// </summary>
        public int compareTo(object o) => value.CompareTo(((Float)o).value);
        public override bool Equals(object o) => o is Float i && i.value.Equals(value);
        public override int GetHashCode() => value.GetHashCode();
        public override string ToString() => toString(value);
    }

    public sealed class Boolean
    {
        public static readonly Boolean TRUE = new Boolean(true), FALSE = new Boolean(false);
        public static readonly Class TYPE = Class.FromType(typeof(bool));
        readonly bool value;
        public Boolean(bool value) { this.value = value; }
        public Boolean(string s) { value = toBool(s); }
        static bool toBool(string s) => s != null && s.Equals("true", Sys.StringComparison.OrdinalIgnoreCase);
        public bool booleanValue() => value;
        public static Boolean valueOf(string s) => toBool(s) ? TRUE : FALSE;
        public static Boolean valueOf(bool b) => b ? TRUE : FALSE;
        public static bool getBoolean(string name) => toBool(System.getProperty(name));
        public static string toString(bool b) => b ? "true" : "false";
        public override bool Equals(object o) => o is Boolean b && b.value == value;
        public override int GetHashCode() => value ? 1231 : 1237;
        public override string ToString() => toString(value);
    }

    public sealed class Character : Comparable
    {
        public static readonly Class TYPE = Class.FromType(typeof(char));
        readonly char value;
        public Character(char value) { this.value = value; }
        public char charValue() => value;
        public static bool isDigit(char c) => char.IsDigit(c);
        /// <summary>
        /// Unlike Java, this counts U+0085 as whitespace and does not count the separators U+001C
        /// to U+001F, which Java's isWhitespace accepts.
        /// </summary>
        public static bool isWhitespace(char c) => char.IsWhiteSpace(c) && c != '\u00a0' && c != '\u2007' && c != '\u202f';
        /// <summary>
        /// Java also accepts currency symbols, connector punctuation and letter numbers as
        /// identifier starts, whereas this stub accepts only letters, '_' and '$'.
        /// </summary>
        public static bool isJavaIdentifierStart(char c) => char.IsLetter(c) || c == '_' || c == '$';
        /// <summary>
        /// Java's test also admits combining marks, letter numbers and ignorable control
        /// characters, for which this stub returns false.
        /// </summary>
        public static bool isJavaIdentifierPart(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '$';
        public static char toUpperCase(char c) => char.ToUpperInvariant(c);
        public static char toLowerCase(char c) => char.ToLowerInvariant(c);
        public static int digit(char c, int radix)
        {
            int d = c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'z' ? c - 'a' + 10 : c >= 'A' && c <= 'Z' ? c - 'A' + 10 : char.IsDigit(c) ? (int)char.GetNumericValue(c) : -1;
            // The radix range is not checked here, unlike Java, which returns -1 for a radix below
            // 2 or above 36: with radix 1, '0' gives 0, and with radix 40, 'z' gives 35.
            return d < radix ? d : -1;
        }
        public static char forDigit(int digit, int radix) => digit < 0 || digit >= radix || radix < 2 || radix > 36 ? '\0' : (char)(digit < 10 ? '0' + digit : 'a' + digit - 10);
        public static string toString(char c) => c.ToString();
        public int compareTo(object o) => value - ((Character)o).value;
        public override bool Equals(object o) => o is Character c && c.value == value;
        public override int GetHashCode() => value;
        public override string ToString() => value.ToString();
    }

    public sealed class Void { public static readonly Class TYPE = Class.FromType(typeof(void)); }
}
