// Replacement for the J# runtime (vjslib): java.io readers, writers and File over System.IO.
using Sys = global::System;
using SIO = global::System.IO;
using J = java.lang.Bytes;

namespace java.io
{
    public abstract class Reader
    {
        protected object @lock;
        protected Reader() { @lock = this; }
        public abstract int read(char[] buf, int off, int len);
        public abstract void close();
        public virtual int read() { var c = new char[1]; return read(c, 0, 1) <= 0 ? -1 : c[0]; }
        public virtual int read(char[] buf) => read(buf, 0, buf.Length);
        public virtual long skip(long n) { long i = 0; while (i < n && read() >= 0) i++; return i; }
        public virtual bool ready() => false;
        public virtual void mark(int limit) => throw new IOException("mark() not supported");
        public virtual void reset() => throw new IOException("reset() not supported");
    }

    /// <summary>A Reader over a .NET TextReader.</summary>
    public class TextReaderReader : Reader
    {
        internal SIO.TextReader r;
        internal TextReaderReader(SIO.TextReader r) { this.r = r; }
        internal TextReaderReader() { }
        SIO.TextReader open => r ?? throw new IOException("Stream closed");
        public override int read() => IO.run(() => open.Read());
        public override int read(char[] buf, int off, int len)
        {
            IO.range(buf.Length, off, len); if (len == 0) return 0;
            int n = IO.run(() => open.Read(buf, off, len)); return n <= 0 ? -1 : n;
        }
        public override bool ready() => IO.run(() => open.Peek() >= 0);
        public override void close() { r?.Dispose(); r = null; }
        internal string line() => IO.run(() => open.ReadLine());
    }

    public class InputStreamReader : TextReaderReader
    {
        readonly Sys.Text.Encoding enc;
        public InputStreamReader(InputStream i) : this(i, Sys.Text.Encoding.Default) { }
        public InputStreamReader(InputStream i, string charsetName) : this(i, J.encoding(charsetName)) { }
        InputStreamReader(InputStream i, Sys.Text.Encoding e) : base(new SIO.StreamReader((i ?? throw new java.lang.NullPointerException()).toStream(), e, false)) { enc = e; }
        /// <summary>
        /// Gives the .NET web name of the encoding (for example utf-8), unlike Java, which gives
        /// the historical name (for example UTF8).
        /// </summary>
        public virtual string getEncoding() => r == null ? null : enc.WebName;
    }

    public class FileReader : InputStreamReader
    {
        public FileReader(string name) : base(new FileInputStream(name)) { }
        public FileReader(File f) : base(new FileInputStream(f)) { }
    }

    public class StringReader : TextReaderReader
    {
        public StringReader(string s) : base(new SIO.StringReader(s ?? throw new java.lang.NullPointerException())) { }
        public override bool ready() => r != null ? true : throw new IOException("Stream closed");
    }

    /// <summary>BufferedReader: readLine ends a line at \n, \r or \r\n, and gives null at the end.</summary>
    public class BufferedReader : Reader
    {
        /// <summary>
        /// Unlike Java's BufferedReader, mark() and reset() are not overridden, so they throw
        /// IOException from Reader.
        /// </summary>
        readonly Reader @in; int peeked = -2;
        public BufferedReader(Reader r) { @in = r ?? throw new java.lang.NullPointerException(); }
        public BufferedReader(Reader r, int size) : this(r) { if (size <= 0) throw new java.lang.IllegalArgumentException("Buffer size <= 0"); }
        int next() { if (peeked != -2) { int c = peeked; peeked = -2; return c; } return @in.read(); }
        public override int read() => next();
        public override int read(char[] buf, int off, int len)
        {
            IO.range(buf.Length, off, len); if (len == 0) return 0;
            if (peeked != -2) { int c = next(); if (c < 0) return -1; buf[off] = (char)c; return 1; }
            return @in.read(buf, off, len);
        }
        public virtual string readLine()
        {
            if (peeked == -2 && @in is TextReaderReader t) return t.line();
            var sb = new Sys.Text.StringBuilder(); int c;
            while ((c = next()) >= 0)
            {
                if (c == '\n') return sb.ToString();
                if (c == '\r') { int d = next(); if (d != '\n') peeked = d; return sb.ToString(); }
                sb.Append((char)c);
            }
            return sb.Length > 0 ? sb.ToString() : null;
        }
        public override bool ready() => peeked >= 0 || @in.ready();
        public override void close() => @in.close();
    }

    public abstract class Writer
    {
        protected object @lock;
        protected Writer() { @lock = this; }
        public abstract void write(char[] buf, int off, int len);
        public abstract void flush();
        public abstract void close();
        public virtual void write(int c) => write(new[] { (char)c }, 0, 1);
        public virtual void write(char[] buf) => write(buf, 0, buf.Length);
        public virtual void write(string s) => write(s.ToCharArray(), 0, s.Length);
        public virtual void write(string s, int off, int len) => write(s.ToCharArray(off, len), 0, len);
    }

    /// <summary>A Writer over a .NET TextWriter.</summary>
    public class TextWriterWriter : Writer
    {
        internal SIO.TextWriter w;
        internal TextWriterWriter(SIO.TextWriter w) { this.w = w; }
        SIO.TextWriter open => w ?? throw new IOException("Stream closed");
        public override void write(char[] buf, int off, int len) { IO.range(buf.Length, off, len); IO.run(() => open.Write(buf, off, len)); }
        public override void write(int c) => IO.run(() => open.Write((char)c));
        public override void write(string s) => IO.run(() => open.Write(s ?? throw new java.lang.NullPointerException()));
        public override void flush() => IO.run(() => open.Flush());
        public override void close() { if (w == null) return; IO.run(() => w.Dispose()); w = null; }
    }

    public class OutputStreamWriter : TextWriterWriter
    {
        readonly Sys.Text.Encoding enc;
        public OutputStreamWriter(OutputStream o) : this(o, Sys.Text.Encoding.Default) { }
        public OutputStreamWriter(OutputStream o, string charsetName) : this(o, J.encoding(charsetName)) { }
        OutputStreamWriter(OutputStream o, Sys.Text.Encoding e) : base(new SIO.StreamWriter((o ?? throw new java.lang.NullPointerException()).toStream(), noBom(e))) { enc = e; }
        static Sys.Text.Encoding noBom(Sys.Text.Encoding e) => e is Sys.Text.UTF8Encoding ? new Sys.Text.UTF8Encoding(false) : e;
        /// <summary>
        /// Gives the .NET web name even after close, while Java gives a historical name and returns
        /// null once the writer is closed.
        /// </summary>
        public virtual string getEncoding() => enc.WebName;
    }

    public class FileWriter : OutputStreamWriter
    {
        public FileWriter(string name) : base(new FileOutputStream(name)) { }
        public FileWriter(string name, bool append) : base(new FileOutputStream(name, append)) { }
        public FileWriter(File f) : base(new FileOutputStream(f)) { }
    }

    public class StringWriter : Writer
    {
        readonly java.lang.StringBuffer buf = new java.lang.StringBuffer();
        /// <summary>
        /// The size is ignored, so a negative size does not throw IllegalArgumentException as it
        /// does in Java.
        /// </summary>
        public StringWriter() { } public StringWriter(int size) { }
        public override void write(char[] b, int off, int len) { IO.range(b.Length, off, len); buf.append(b, off, len); }
        public override void write(int c) => buf.append((char)c);
        public override void write(string s) => buf.append(s);
        public virtual java.lang.StringBuffer getBuffer() => buf;
        public override void flush() { }
        public override void close() { }
        public override string ToString() => buf.ToString();
    }

    public class BufferedWriter : Writer
    {
        readonly Writer @out;
        public BufferedWriter(Writer w) { @out = w ?? throw new java.lang.NullPointerException(); }
        /// <summary>
        /// The size is ignored, so a size of zero or less does not throw IllegalArgumentException
        /// as it does in Java. No buffering happens either: each write goes straight to the wrapped
        /// writer.
        /// </summary>
        public BufferedWriter(Writer w, int size) : this(w) { }
        public override void write(char[] b, int off, int len) => @out.write(b, off, len);
        public override void write(int c) => @out.write(c);
        public override void write(string s) => @out.write(s);
        public virtual void newLine() => @out.write(java.lang.System.getProperty("line.separator"));
        public override void flush() => @out.flush();
        public override void close() => @out.close();
    }

    /// <summary>PrintWriter: never throws; errors set checkError().</summary>
    public class PrintWriter : Writer
    {
        protected Writer @out; readonly bool autoFlush; bool error;
        public PrintWriter(Writer w) : this(w, false) { }
        public PrintWriter(Writer w, bool autoFlush) { @out = w ?? throw new java.lang.NullPointerException(); this.autoFlush = autoFlush; }
        public PrintWriter(OutputStream o) : this(new OutputStreamWriter(o), false) { }
        public PrintWriter(OutputStream o, bool autoFlush) : this(new OutputStreamWriter(o), autoFlush) { }
        void guard(Sys.Action a) { try { a(); } catch (IOException) { error = true; } }
        public override void write(char[] b, int off, int len) => guard(() => @out.write(b, off, len));
        public override void write(int c) => guard(() => @out.write(c));
        public override void write(string s) => guard(() => @out.write(s));
        public override void flush() => guard(() => @out.flush());
        public override void close() => guard(() => @out.close());
        void line() { write(java.lang.System.getProperty("line.separator")); if (autoFlush) flush(); }
        public virtual void print(string s) => write(s ?? "null");
        public virtual void print(object o) => write(java.lang.StringValue.of(o));
        public virtual void print(char c) => write(c);
        public virtual void print(int i) => write(java.lang.StringValue.of(i));
        public virtual void print(long l) => write(java.lang.StringValue.of(l));
        public virtual void print(bool b) => write(b ? "true" : "false");
        public virtual void print(double d) => write(java.lang.StringValue.of(d));
        public virtual void println() => line();
        public virtual void println(string s) { lock (@lock) { print(s); line(); } }
        public virtual void println(object o) { lock (@lock) { print(o); line(); } }
        public virtual void println(char c) { lock (@lock) { print(c); line(); } }
        public virtual void println(int i) { lock (@lock) { print(i); line(); } }
        public virtual void println(long l) { lock (@lock) { print(l); line(); } }
        public virtual void println(bool b) { lock (@lock) { print(b); line(); } }
        public virtual void println(double d) { lock (@lock) { print(d); line(); } }
    }

    public class File : java.lang.Comparable
    {
        public static readonly char separatorChar = SIO.Path.DirectorySeparatorChar, pathSeparatorChar = SIO.Path.PathSeparator;
        public static readonly string separator = separatorChar.ToString(), pathSeparator = pathSeparatorChar.ToString();
        readonly string path;
        /// <summary>Normalizes the path as Java does (no doubled or trailing separator); '/' and '\' both become the platform's, as the code writes Windows paths.</summary>
        public File(string path)
        {
            if (path == null) throw new java.lang.NullPointerException();
            var p = path.Replace('/', separatorChar).Replace('\\', separatorChar);
            string dbl = separator + separator; int start = p.StartsWith(dbl) && separatorChar == '\\' ? 1 : 0;
            while (p.IndexOf(dbl, start, Sys.StringComparison.Ordinal) >= 0) p = p.Substring(0, start) + p.Substring(start).Replace(dbl, separator);
            if (p.Length > 1 && p.EndsWith(separator) && !(p.Length == 3 && p[1] == ':')) p = p.Substring(0, p.Length - 1);
            this.path = p;
        }
        public File(string parent, string child) : this(parent == null ? child : parent.Length == 0 ? separator + child : parent + separator + child) { }
        public File(File parent, string child) : this(parent?.path, child) { }
        public virtual string getPath() => path;
        public virtual string getName() { int i = path.LastIndexOf(separatorChar); return i < 0 ? path : path.Substring(i + 1); }
        public virtual string getParent() { int i = path.LastIndexOf(separatorChar); return i < 0 ? null : i == 0 ? separator : path.Substring(0, i); }
        public virtual File getParentFile() { string p = getParent(); return p == null ? null : new File(p); }
        public virtual bool isAbsolute() => SIO.Path.IsPathRooted(path) && (separatorChar == '/' || path.Length > 1 && (path[1] == ':' || path.StartsWith(@"\\")));
        public virtual string getAbsolutePath() => isAbsolute() ? path : SIO.Path.Combine(java.lang.System.getProperty("user.dir"), path);
        public virtual bool exists() => SIO.File.Exists(path) || SIO.Directory.Exists(path);
        public virtual bool isDirectory() => SIO.Directory.Exists(path);
        /// <summary>
        /// True for any existing path, with none of the read-permission check that Java's canRead
        /// does.
        /// </summary>
        public virtual bool canRead() => exists();
        public virtual bool canWrite() => SIO.Directory.Exists(path) || SIO.File.Exists(path) && (SIO.File.GetAttributes(path) & SIO.FileAttributes.ReadOnly) == 0;
        public virtual long length() => SIO.File.Exists(path) ? new SIO.FileInfo(path).Length : 0;
        public virtual bool delete()
        {
            try
            {
                if (SIO.File.Exists(path)) { SIO.File.Delete(path); return true; }
                if (SIO.Directory.Exists(path)) { SIO.Directory.Delete(path, false); return true; }
            }
            catch (Sys.Exception) { }
            return false;
        }
        public virtual bool mkdirs()
        {
            if (exists()) return false;
            try { SIO.Directory.CreateDirectory(path); return true; } catch (Sys.Exception) { return false; }
        }
        public virtual string[] list()
        {
            if (!SIO.Directory.Exists(path)) return null;
            try { return Sys.Linq.Enumerable.ToArray(Sys.Linq.Enumerable.Select(SIO.Directory.GetFileSystemEntries(path), SIO.Path.GetFileName)); } catch (Sys.Exception) { return null; }
        }
        public int compareTo(object o) => separatorChar == '\\' ? string.Compare(path, ((File)o).path, Sys.StringComparison.OrdinalIgnoreCase) : string.CompareOrdinal(path, ((File)o).path);
        public override bool Equals(object o) => o is File f && compareTo(f) == 0;
        /// <summary>
        /// Mixes in 1234321 as Java does, but over .NET's string hash rather than Java's
        /// String.hashCode, so the values do not match the ones Java gives.
        /// </summary>
        public override int GetHashCode() => (separatorChar == '\\' ? path.ToLowerInvariant() : path).GetHashCode() ^ 1234321;
        public override string ToString() => path;
    }
}
