// Replacement for the J# runtime (vjslib): java.lang over the .NET library.
using System.Globalization;
using Sys = global::System;

namespace java.lang
{
    /// <summary>Java's text forms of values (String.valueOf).</summary>
    public static class StringValue
    {
        public static string of(object o)
        {
            switch (o)
            {
                case null: return "null";
                case string s: return s;
                case bool b: return b ? "true" : "false";
                case double d: return of(d);
                case float f: return of(f);
                case char[] c: return new string(c);
                case Sys.IFormattable n: return n.ToString(null, CultureInfo.InvariantCulture);
                default: return o.ToString();
            }
        }
        public static string of(double d) => format(d, d.ToString("R", CultureInfo.InvariantCulture));
        public static string of(float f) => format(f, f.ToString("R", CultureInfo.InvariantCulture));
        static string format(double d, string r)
        {
            if (double.IsNaN(d)) return "NaN";
            if (double.IsInfinity(d)) return d > 0 ? "Infinity" : "-Infinity";
            double a = Sys.Math.Abs(d);
            if (a == 0 || (a >= 1e-3 && a < 1e7))
            {
                if (r.Contains("E")) r = ((decimal)d).ToString(CultureInfo.InvariantCulture);
                return r.Contains(".") ? r : r + ".0";
            }
            int e = r.IndexOf('E');
            string m = e < 0 ? r : r.Substring(0, e); int exp = e < 0 ? 0 : int.Parse(r.Substring(e + 1), CultureInfo.InvariantCulture);
            bool neg = m.StartsWith("-"); string digits = m.TrimStart('-').Replace(".", "");
            int point = (m.TrimStart('-').IndexOf('.') < 0 ? m.TrimStart('-').Length : m.TrimStart('-').IndexOf('.')) + exp;
            int lead = 0; while (lead < digits.Length - 1 && digits[lead] == '0') { lead++; point--; }
            digits = digits.Substring(lead).TrimEnd('0'); if (digits.Length == 0) digits = "0";
            return (neg ? "-" : "") + digits[0] + "." + (digits.Length > 1 ? digits.Substring(1) : "0") + "E" + (point - 1);
        }
    }

    /// <summary>Java bytes are signed: conversions between sbyte[] and byte[], and Java charset names.</summary>
    public static class Bytes
    {
        public static byte[] toNet(sbyte[] b) { if (b == null) return null; var r = new byte[b.Length]; Sys.Buffer.BlockCopy(b, 0, r, 0, b.Length); return r; }
        public static sbyte[] toJava(byte[] b) { if (b == null) return null; var r = new sbyte[b.Length]; Sys.Buffer.BlockCopy(b, 0, r, 0, b.Length); return r; }
        public static Sys.Text.Encoding encoding(string name)
        {
            try
            {
                switch (name.Replace("-", "").Replace("_", "").ToUpperInvariant())
                {
                    case "UTF8": return new Sys.Text.UTF8Encoding(false);
                    case "ISO88591": case "88591": return Sys.Text.Encoding.GetEncoding(28591);
                    // Java's UTF-16 encoder writes a byte-order mark before the text, but
                    // Encoding.BigEndianUnicode.GetBytes writes none, so encoded output here lacks
                    // those two leading bytes.
                    case "UNICODE": case "UTF16": return Sys.Text.Encoding.BigEndianUnicode;
                    case "UNICODELITTLE": case "UTF16LE": return new Sys.Text.UnicodeEncoding(false, false);
                    default: return Sys.Text.Encoding.GetEncoding(name);
                }
            }
            catch (Sys.ArgumentException) { throw new java.io.UnsupportedEncodingException(name); }
        }
    }

    [Sys.Serializable]
    public class Throwable : Sys.Exception
    {
        readonly string message;
        public Throwable() { }
        protected Throwable(Sys.Runtime.Serialization.SerializationInfo info, Sys.Runtime.Serialization.StreamingContext context) : base(info, context) { message = info.GetString("message"); }
        public override void GetObjectData(Sys.Runtime.Serialization.SerializationInfo info, Sys.Runtime.Serialization.StreamingContext context) { base.GetObjectData(info, context); info.AddValue("message", message); }
        public Throwable(string message) : base(message) { this.message = message; }
        public Throwable(string message, Sys.Exception cause) : base(message, cause) { this.message = message; }
        public Throwable(Sys.Exception cause) : base(cause?.ToString(), cause) { message = cause?.ToString(); }
        public virtual string getMessage() => message;
        public virtual string getLocalizedMessage() => getMessage();
        public override string Message => message ?? "";
        public override string ToString() { string m = getLocalizedMessage(); return Class.FromType(GetType()).getName() + (m != null ? ": " + m : ""); }
        public virtual void printStackTrace() => printStackTrace(System.err);
        /// <summary>
        /// A Throwable that was built but never thrown has a null StackTrace in .NET, so only its
        /// first line is printed, whereas Java fills the trace when the Throwable is constructed
        /// and prints its frames.
        /// </summary>
        public virtual void printStackTrace(java.io.PrintStream s) { s.println(ToString()); if (StackTrace != null) s.println(StackTrace); }
        public virtual void printStackTrace(java.io.PrintWriter s) { s.println(ToString()); if (StackTrace != null) s.println(StackTrace); }
        /// <summary>J# maps Java's clone() to MemberwiseClone; subclasses override it.</summary>
        public new virtual object MemberwiseClone() => base.MemberwiseClone();
        public virtual string toString() => ToString();
    }
    [Sys.Serializable] public class Exception : Throwable
    {
        public Exception() { } public Exception(string m) : base(m) { } public Exception(string m, Sys.Exception c) : base(m, c) { } public Exception(Sys.Exception c) : base(c) { }
    }
    [Sys.Serializable] public class Error : Throwable
    {
        public Error() { } public Error(string m) : base(m) { } public Error(string m, Sys.Exception c) : base(m, c) { } public Error(Sys.Exception c) : base(c) { }
    }
    [Sys.Serializable] public class RuntimeException : Exception
    {
        public RuntimeException() { } public RuntimeException(string m) : base(m) { } public RuntimeException(string m, Sys.Exception c) : base(m, c) { } public RuntimeException(Sys.Exception c) : base(c) { }
    }
    [Sys.Serializable] public class IllegalArgumentException : RuntimeException { public IllegalArgumentException() { } public IllegalArgumentException(string m) : base(m) { } public IllegalArgumentException(string m, Sys.Exception c) : base(m, c) { } }
    [Sys.Serializable] public class NumberFormatException : IllegalArgumentException { public NumberFormatException() { } public NumberFormatException(string m) : base(m) { } }
    [Sys.Serializable] public class IllegalStateException : RuntimeException { public IllegalStateException() { } public IllegalStateException(string m) : base(m) { } }
    [Sys.Serializable] public class NullPointerException : RuntimeException { public NullPointerException() { } public NullPointerException(string m) : base(m) { } }
    [Sys.Serializable] public class ClassCastException : RuntimeException { public ClassCastException() { } public ClassCastException(string m) : base(m) { } }
    [Sys.Serializable] public class SecurityException : RuntimeException { public SecurityException() { } public SecurityException(string m) : base(m) { } }
    [Sys.Serializable] public class UnsupportedOperationException : RuntimeException { public UnsupportedOperationException() { } }
    [Sys.Serializable] public class NegativeArraySizeException : RuntimeException { public NegativeArraySizeException() { } public NegativeArraySizeException(string m) : base(m) { } }
    [Sys.Serializable] public class IndexOutOfBoundsException : RuntimeException { public IndexOutOfBoundsException() { } public IndexOutOfBoundsException(string m) : base(m) { } }
    [Sys.Serializable] public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException { public ArrayIndexOutOfBoundsException() { } public ArrayIndexOutOfBoundsException(string m) : base(m) { } public ArrayIndexOutOfBoundsException(int i) : base("Array index out of range: " + i) { } }
    [Sys.Serializable] public class StringIndexOutOfBoundsException : IndexOutOfBoundsException { public StringIndexOutOfBoundsException() { } public StringIndexOutOfBoundsException(string m) : base(m) { } public StringIndexOutOfBoundsException(int i) : base("String index out of range: " + i) { } }
    [Sys.Serializable] public class CloneNotSupportedException : Exception { public CloneNotSupportedException() { } public CloneNotSupportedException(string m) : base(m) { } }
    [Sys.Serializable] public class InterruptedException : Exception { public InterruptedException() { } public InterruptedException(string m) : base(m) { } }
    [Sys.Serializable] public class ClassNotFoundException : Exception { public ClassNotFoundException() { } public ClassNotFoundException(string m) : base(m) { } public ClassNotFoundException(string m, Sys.Exception c) : base(m, c) { } }
    [Sys.Serializable] public class InstantiationException : Exception { public InstantiationException() { } public InstantiationException(string m) : base(m) { } }
    [Sys.Serializable] public class IllegalAccessException : Exception { public IllegalAccessException() { } public IllegalAccessException(string m) : base(m) { } }
    [Sys.Serializable] public class NoSuchMethodException : Exception { public NoSuchMethodException() { } public NoSuchMethodException(string m) : base(m) { } }
    [Sys.Serializable] public class NoSuchFieldException : Exception { public NoSuchFieldException() { } public NoSuchFieldException(string m) : base(m) { } }

    public interface Runnable { void run(); }
    public interface Comparable { int compareTo(object o); }
}
