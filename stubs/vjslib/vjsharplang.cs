// Replacement for the J# runtime (vjslib): com.ms.vjsharp.lang, the static helpers through which J# code
// calls java.lang.Object and java.lang.String methods on .NET objects and strings.
using System;
using System.Reflection;
using System.Threading;

namespace com.ms.vjsharp.lang
{
    public static class ObjectImpl
    {
        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>Object.clone(): a shallow copy (arrays copy their elements).</summary>
        public static object clone(object o)
        {
            if (o == null) throw new java.lang.NullPointerException();
            // Any object is copied here, while Java's Object.clone throws
            // CloneNotSupportedException for a class that does not implement Cloneable.
            if (o is Array a) return a.Clone();
            return memberwiseClone.Invoke(o, null);
        }

        /// <summary>Object.toString() as java.lang.Object writes it: class name, '@', hash code in hex.</summary>
        public static string jloToString(object o) => getClass(o).getName() + "@" + Convert.ToString(o.GetHashCode(), 16);

        public static string toString(object o)
        {
            if (o == null) throw new java.lang.NullPointerException();
            return java.lang.StringValue.of(o);
        }

        public static java.lang.Class getClass(object o)
        {
            if (o == null) throw new java.lang.NullPointerException();
            return java.lang.Class.FromType(o.GetType());
        }

        public static void wait(object o) { Monitor.Wait(o); }
        public static void wait(object o, long millis) { if (millis == 0) Monitor.Wait(o); else Monitor.Wait(o, TimeSpan.FromMilliseconds(millis)); }
        public static void notify(object o) { Monitor.Pulse(o); }
    }

    public static class StringImpl
    {
        static string nn(string s) { if (s == null) throw new java.lang.NullPointerException(); return s; }
        public static int length(string s) => nn(s).Length;
        public static char charAt(string s, int i)
        {
            if (i < 0 || i >= nn(s).Length) throw new java.lang.StringIndexOutOfBoundsException(i);
            return s[i];
        }
        public static bool equals(string s, object o) => o is string t && string.Equals(nn(s), t);
        public static bool equalsIgnoreCase(string s, string o) => o != null && string.Equals(nn(s), o, StringComparison.OrdinalIgnoreCase);
        public static int compareTo(string s, string o) => string.CompareOrdinal(nn(s), nn(o));
        public static int hashCode(string s) { int h = 0; foreach (char c in nn(s)) h = 31 * h + c; return h; }
        public static string substring(string s, int begin) => substring(s, begin, nn(s).Length);
        public static string substring(string s, int begin, int end)
        {
            if (begin < 0 || end > nn(s).Length || begin > end) throw new java.lang.StringIndexOutOfBoundsException(begin < 0 ? begin : end);
            return s.Substring(begin, end - begin);
        }
        public static int indexOf(string s, string str) => nn(s).IndexOf(nn(str), StringComparison.Ordinal);
        public static int indexOf(string s, string str, int from) => from >= nn(s).Length ? (str.Length == 0 ? s.Length : -1) : s.IndexOf(nn(str), Math.Max(0, from), StringComparison.Ordinal);
        /// <summary>
        /// The code point is cut to one char, so a character above U+FFFF, which Java's
        /// indexOf(int) finds as its surrogate pair, is not found here.
        /// </summary>
        public static int indexOf(string s, int ch) => nn(s).IndexOf((char)ch);
        public static int indexOf(string s, int ch, int from) => from >= nn(s).Length ? -1 : s.IndexOf((char)ch, Math.Max(0, from));
        public static int lastIndexOf(string s, string str) => nn(s).LastIndexOf(nn(str), StringComparison.Ordinal);
        public static int lastIndexOf(string s, string str, int from)
        {
            if (from < 0) return -1;
            int start = Math.Min(from, nn(s).Length - nn(str).Length);
            for (int i = start; i >= 0; i--) if (string.CompareOrdinal(s, i, str, 0, str.Length) == 0) return i;
            return -1;
        }
        public static int lastIndexOf(string s, int ch) => nn(s).LastIndexOf((char)ch);
        public static int lastIndexOf(string s, int ch, int from) => from < 0 ? -1 : nn(s).LastIndexOf((char)ch, Math.Min(from, s.Length - 1));
        public static bool startsWith(string s, string prefix) => nn(s).StartsWith(nn(prefix), StringComparison.Ordinal);
        public static bool startsWith(string s, string prefix, int offset) => offset >= 0 && offset <= nn(s).Length && s.Substring(offset).StartsWith(nn(prefix), StringComparison.Ordinal);
        public static bool endsWith(string s, string suffix) => nn(s).EndsWith(nn(suffix), StringComparison.Ordinal);
        /// <summary>
        /// Case is mapped with invariant rules, one char for each char, so "ß" stays as it is.
        /// Java's toUpperCase uses the default locale and turns it into "SS".
        /// </summary>
        public static string toUpperCase(string s) => nn(s).ToUpperInvariant();
        public static string toLowerCase(string s) => nn(s).ToLowerInvariant();
        /// <summary>String.trim(): removes every char up to and including the space (U+0020) from both ends.</summary>
        public static string trim(string s)
        {
            int b = 0, e = nn(s).Length;
            while (b < e && s[b] <= ' ') b++;
            while (e > b && s[e - 1] <= ' ') e--;
            return s.Substring(b, e - b);
        }
        public static string intern(string s) => string.Intern(nn(s));
        public static sbyte[] getBytes(string s) => java.lang.Bytes.toJava(System.Text.Encoding.Default.GetBytes(nn(s)));
        public static sbyte[] getBytes(string s, string charsetName) => java.lang.Bytes.toJava(java.lang.Bytes.encoding(charsetName).GetBytes(nn(s)));
        public static void getChars(string s, int srcBegin, int srcEnd, char[] dst, int dstBegin) => nn(s).CopyTo(srcBegin, dst, dstBegin, srcEnd - srcBegin);
        public static string createString(sbyte[] bytes) => System.Text.Encoding.Default.GetString(java.lang.Bytes.toNet(bytes));
        public static string createString(sbyte[] bytes, string charsetName) => java.lang.Bytes.encoding(charsetName).GetString(java.lang.Bytes.toNet(bytes));
        public static string createString(sbyte[] bytes, int offset, int length) => System.Text.Encoding.Default.GetString(java.lang.Bytes.toNet(bytes), offset, length);
        public static string createString(char[] chars) => new string(chars);
        public static string createString(char[] chars, int offset, int count) => new string(chars, offset, count);
        public static string valueOf(object o) => java.lang.StringValue.of(o);
        public static string valueOf(char[] chars) => new string(chars);
        public static string valueOf(bool b) => b ? "true" : "false";
        public static string valueOf(char c) => c.ToString();
        public static string valueOf(int i) => i.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public static string valueOf(long l) => l.ToString(System.Globalization.CultureInfo.InvariantCulture);
        public static string valueOf(float f) => java.lang.StringValue.of(f);
        public static string valueOf(double d) => java.lang.StringValue.of(d);
    }

    /// <summary>Helper J# emitted for type tests; kept for the aliases the decompiled code declares.</summary>
    public static class TypeImpl { }
    public class JavaObject { }
}
