// Replacement for the J# runtime (vjslib): java.io exceptions and byte streams (input, output, print) over System.IO.
using Sys = global::System;
using SIO = global::System.IO;
using J = java.lang.Bytes;

namespace java.io
{
    [Sys.Serializable] public class IOException : java.lang.Exception { public IOException() { } public IOException(string m) : base(m) { } public IOException(string m, Sys.Exception c) : base(m, c) { } }
    [Sys.Serializable] public class FileNotFoundException : IOException { public FileNotFoundException() { } public FileNotFoundException(string m) : base(m) { } }
    [Sys.Serializable] public class UnsupportedEncodingException : IOException { public UnsupportedEncodingException() { } public UnsupportedEncodingException(string m) : base(m) { } }
    [Sys.Serializable] public class ObjectStreamException : IOException { public ObjectStreamException() { } public ObjectStreamException(string m) : base(m) { } }
    [Sys.Serializable] public class InvalidObjectException : ObjectStreamException { public InvalidObjectException(string m) : base(m) { } }
    public interface Serializable { }

    static class IO
    {
        /// <summary>Runs a System.IO call, turning its failures into java.io exceptions.</summary>
        internal static T run<T>(Sys.Func<T> f, string name = null)
        {
            try { return f(); }
            catch (SIO.FileNotFoundException e) { throw new FileNotFoundException(name ?? e.Message); }
            catch (SIO.DirectoryNotFoundException e) { throw new FileNotFoundException(name ?? e.Message); }
            catch (Sys.UnauthorizedAccessException e) { throw new FileNotFoundException((name ?? "") + " (" + e.Message + ")"); }
            catch (SIO.IOException e) { throw new IOException(e.Message, e); }
            catch (Sys.ObjectDisposedException) { throw new IOException("Stream closed"); }
        }
        internal static void run(Sys.Action f) => run<object>(() => { f(); return null; });
        internal static void range(int len, int off, int n) { if (off < 0 || n < 0 || off + n > len) throw new java.lang.IndexOutOfBoundsException(); }
    }

    public abstract class InputStream
    {
        public abstract int read();
        public virtual int read(sbyte[] b) => read(b, 0, b.Length);
        public virtual int read(sbyte[] b, int off, int len)
        {
            if (b == null) throw new java.lang.NullPointerException();
            IO.range(b.Length, off, len);
            if (len == 0) return 0;
            int c = read(); if (c < 0) return -1;
            b[off] = (sbyte)c; int i = 1;
            // Unlike Java's InputStream, which keeps calling read() until it has len bytes or
            // reaches the end, this loop stops as soon as available() reports 0. The base
            // available() returns 0, so a subclass that overrides only read() gets one byte per
            // call.
            for (; i < len && available() > 0; i++) { c = read(); if (c < 0) break; b[off + i] = (sbyte)c; }
            return i;
        }
        public virtual long skip(long n) { long i = 0; while (i < n && read() >= 0) i++; return i; }
        public virtual int available() => 0;
        public virtual void close() { }
        public virtual void mark(int limit) { }
        public virtual void reset() => throw new IOException("mark/reset not supported");
        /// <summary>The stream as a .NET Stream, for readers and parsers built on System.IO.</summary>
        public virtual SIO.Stream toStream() => new Adapter(this);

        internal sealed class Wrapped : InputStream
        {
            internal readonly SIO.Stream s;
            public Wrapped(SIO.Stream s) { this.s = s; }
            public override int read() => IO.run(() => s.ReadByte());
            public override int read(sbyte[] b, int off, int len)
            {
                IO.range(b.Length, off, len); if (len == 0) return 0;
                var t = new byte[len]; int n = IO.run(() => s.Read(t, 0, len));
                if (n <= 0) return -1; Sys.Buffer.BlockCopy(t, 0, b, off, n); return n;
            }
            public override long skip(long n) { if (s.CanSeek) { long k = Sys.Math.Max(0, Sys.Math.Min(n, s.Length - s.Position)); s.Position += k; return k; } return base.skip(n); }
            public override int available() => IO.run(() => s.CanSeek ? (int)Sys.Math.Min(int.MaxValue, s.Length - s.Position) : 0);
            public override void close() => IO.run(() => s.Dispose());
            public override SIO.Stream toStream() => s;
        }
        sealed class Adapter : SIO.Stream
        {
            readonly InputStream i; public Adapter(InputStream i) { this.i = i; }
            public override int Read(byte[] buffer, int offset, int count)
            {
                var t = new sbyte[count]; int n = i.read(t, 0, count); if (n <= 0) return 0;
                Sys.Buffer.BlockCopy(t, 0, buffer, offset, n); return n;
            }
            public override bool CanRead => true; public override bool CanSeek => false; public override bool CanWrite => false;
            public override long Length => throw new Sys.NotSupportedException(); public override long Position { get => throw new Sys.NotSupportedException(); set => throw new Sys.NotSupportedException(); }
            public override void Flush() { } public override long Seek(long o, SIO.SeekOrigin so) => throw new Sys.NotSupportedException();
            public override void SetLength(long v) => throw new Sys.NotSupportedException(); public override void Write(byte[] b, int o, int c) => throw new Sys.NotSupportedException();
            protected override void Dispose(bool disposing) { if (disposing) i.close(); }
        }
    }

    public abstract class OutputStream
    {
        public abstract void write(int b);
        public virtual void write(sbyte[] b) => write(b, 0, b.Length);
        public virtual void write(sbyte[] b, int off, int len) { IO.range(b.Length, off, len); for (int i = 0; i < len; i++) write(b[off + i]); }
        public virtual void flush() { }
        public virtual void close() { }
        public virtual SIO.Stream toStream() => new Adapter(this);

        internal class Wrapped : OutputStream
        {
            internal readonly SIO.Stream s;
            public Wrapped(SIO.Stream s) { this.s = s; }
            public override void write(int b) => IO.run(() => s.WriteByte((byte)b));
            public override void write(sbyte[] b, int off, int len) { IO.range(b.Length, off, len); IO.run(() => s.Write(J.toNet(b), off, len)); }
            public override void flush() => IO.run(() => s.Flush());
            public override void close() => IO.run(() => s.Dispose());
            public override SIO.Stream toStream() => s;
        }
        sealed class Adapter : SIO.Stream
        {
            readonly OutputStream o; public Adapter(OutputStream o) { this.o = o; }
            public override void Write(byte[] buffer, int offset, int count) { var t = new sbyte[count]; Sys.Buffer.BlockCopy(buffer, offset, t, 0, count); o.write(t, 0, count); }
            public override bool CanRead => false; public override bool CanSeek => false; public override bool CanWrite => true;
            public override long Length => throw new Sys.NotSupportedException(); public override long Position { get => throw new Sys.NotSupportedException(); set => throw new Sys.NotSupportedException(); }
            public override void Flush() => o.flush(); public override long Seek(long off, SIO.SeekOrigin so) => throw new Sys.NotSupportedException();
            public override void SetLength(long v) => throw new Sys.NotSupportedException(); public override int Read(byte[] b, int off, int c) => throw new Sys.NotSupportedException();
            protected override void Dispose(bool disposing) { if (disposing) o.close(); }
        }
    }

    public class FileInputStream : InputStream
    {
        readonly InputStream s;
        public FileInputStream(string name) { s = new Wrapped(IO.run(() => (SIO.Stream)new SIO.FileStream(name, SIO.FileMode.Open, SIO.FileAccess.Read, SIO.FileShare.ReadWrite), name)); }
        public FileInputStream(File f) : this(f.getPath()) { }
        public override int read() => s.read();
        public override int read(sbyte[] b, int off, int len) => s.read(b, off, len);
        public override long skip(long n) => s.skip(n);
        public override int available() => s.available();
        public override void close() => s.close();
        public override SIO.Stream toStream() => s.toStream();
    }

    public class FileOutputStream : OutputStream
    {
        readonly OutputStream s;
        public FileOutputStream(string name) : this(name, false) { }
        public FileOutputStream(string name, bool append) { s = new Wrapped(IO.run(() => (SIO.Stream)new SIO.FileStream(name, append ? SIO.FileMode.Append : SIO.FileMode.Create, SIO.FileAccess.Write, SIO.FileShare.Read), name)); }
        public FileOutputStream(File f) : this(f.getPath(), false) { }
        public FileOutputStream(File f, bool append) : this(f.getPath(), append) { }
        public override void write(int b) => s.write(b);
        public override void write(sbyte[] b, int off, int len) => s.write(b, off, len);
        public override void flush() => s.flush();
        public override void close() => s.close();
        public override SIO.Stream toStream() => s.toStream();
    }

    public class ByteArrayInputStream : InputStream
    {
        protected sbyte[] buf; protected int pos, count, markPos;
        public ByteArrayInputStream(sbyte[] buf) : this(buf, 0, buf.Length) { }
        public ByteArrayInputStream(sbyte[] buf, int offset, int length) { this.buf = buf; pos = markPos = offset; count = Sys.Math.Min(offset + length, buf.Length); }
        public override int read() => pos < count ? buf[pos++] & 0xff : -1;
        public override int read(sbyte[] b, int off, int len)
        {
            IO.range(b.Length, off, len);
            if (pos >= count) return -1;
            int n = Sys.Math.Min(len, count - pos); Sys.Buffer.BlockCopy(buf, pos, b, off, n); pos += n; return n;
        }
        public override long skip(long n) { long k = Sys.Math.Max(0, Sys.Math.Min(n, count - pos)); pos += (int)k; return k; }
        public override int available() => count - pos;
        public override void mark(int limit) { markPos = pos; }
        public override void reset() { pos = markPos; }
    }

    public class ByteArrayOutputStream : OutputStream
    {
        readonly SIO.MemoryStream m;
        public ByteArrayOutputStream() { m = new SIO.MemoryStream(); }
        public ByteArrayOutputStream(int size) { if (size < 0) throw new java.lang.IllegalArgumentException("Negative initial size: " + size); m = new SIO.MemoryStream(size); }
        public override void write(int b) { lock (m) m.WriteByte((byte)b); }
        public override void write(sbyte[] b, int off, int len) { IO.range(b.Length, off, len); lock (m) m.Write(J.toNet(b), off, len); }
        public virtual sbyte[] toByteArray() { lock (m) return J.toJava(m.ToArray()); }
        public virtual int size() => (int)m.Length;
        public virtual void reset() { lock (m) m.SetLength(0); }
        public override string ToString() => Sys.Text.Encoding.Default.GetString(m.ToArray());
        public virtual string toString(string enc) => J.encoding(enc).GetString(m.ToArray());
    }

    public class FilterInputStream : InputStream
    {
        /// <summary>
        /// Unlike Java's FilterInputStream, mark() and reset() are not passed on to the wrapped
        /// stream. They fall back to InputStream, so mark does nothing and reset always throws
        /// IOException.
        /// </summary>
        protected InputStream @in;
        protected FilterInputStream(InputStream i) { @in = i; }
        public override int read() => @in.read();
        public override int read(sbyte[] b, int off, int len) => @in.read(b, off, len);
        public override long skip(long n) => @in.skip(n);
        public override int available() => @in.available();
        public override void close() => @in.close();
    }

    public class BufferedInputStream : FilterInputStream
    {
        public BufferedInputStream(InputStream i) : base(i) { }
        /// <summary>
        /// The size is only checked and no buffering happens. Unlike Java's BufferedInputStream,
        /// mark/reset are not supported, so reset() throws.
        /// </summary>
        public BufferedInputStream(InputStream i, int size) : base(i) { if (size <= 0) throw new java.lang.IllegalArgumentException("Buffer size <= 0"); }
    }

    public class FilterOutputStream : OutputStream
    {
        protected OutputStream @out;
        public FilterOutputStream(OutputStream o) { @out = o; }
        public override void write(int b) => @out.write(b);
        /// <summary>
        /// Java's FilterOutputStream writes an array one byte at a time through write(int). Here
        /// the array goes straight to the wrapped stream, so a subclass that overrides only
        /// write(int) does not see array writes.
        /// </summary>
        public override void write(sbyte[] b, int off, int len) => @out.write(b, off, len);
        public override void flush() => @out.flush();
        public override void close() { try { flush(); } catch (IOException) { } @out.close(); }
    }


    /// <summary>PrintStream: prints text in the platform encoding; never throws, errors set checkError().</summary>
    public class PrintStream : FilterOutputStream
    {
        readonly bool autoFlush; bool error; readonly Sys.Text.Encoding enc = Sys.Text.Encoding.Default;
        public PrintStream(OutputStream o) : this(o, false) { }
        public PrintStream(OutputStream o, bool autoFlush) : base(o ?? throw new java.lang.NullPointerException()) { this.autoFlush = autoFlush; }
        internal PrintStream(SIO.Stream s, bool autoFlush) : this(new Wrapped(s), autoFlush) { }
        void guard(Sys.Action a) { try { a(); } catch (IOException) { error = true; } }
        public override void write(int b) => guard(() => { @out.write(b); if (autoFlush && b == '\n') @out.flush(); });
        public override void write(sbyte[] b, int off, int len) => guard(() => { @out.write(b, off, len); if (autoFlush) @out.flush(); });
        public override void flush() => guard(() => @out.flush());
        public override void close() => guard(() => @out.close());
        void text(string s, bool nl)
        {
            if (nl) s += java.lang.System.getProperty("line.separator");
            var b = J.toJava(enc.GetBytes(s));
            guard(() => { lock (this) { @out.write(b, 0, b.Length); if (autoFlush && (nl || s.IndexOf('\n') >= 0)) @out.flush(); } });
        }
        public virtual void print(string s) => text(s ?? "null", false);
        public virtual void print(object o) => text(java.lang.StringValue.of(o), false);
        public virtual void print(char c) => text(c.ToString(), false);
        public virtual void print(int i) => text(java.lang.StringValue.of(i), false);
        public virtual void print(long l) => text(java.lang.StringValue.of(l), false);
        public virtual void print(bool b) => text(b ? "true" : "false", false);
        public virtual void print(double d) => text(java.lang.StringValue.of(d), false);
        /// <summary>
        /// A null array prints as an empty string here, because .NET's string(char[]) constructor
        /// treats null as empty, while Java's print(char[]) throws NullPointerException;
        /// println(char[]) below does the same.
        /// </summary>
        public virtual void print(char[] c) => text(new string(c), false);
        public virtual void println() => text("", true);
        public virtual void println(string s) => text(s ?? "null", true);
        public virtual void println(object o) => text(java.lang.StringValue.of(o), true);
        public virtual void println(char c) => text(c.ToString(), true);
        public virtual void println(int i) => text(java.lang.StringValue.of(i), true);
        public virtual void println(long l) => text(java.lang.StringValue.of(l), true);
        public virtual void println(bool b) => text(b ? "true" : "false", true);
        public virtual void println(double d) => text(java.lang.StringValue.of(d), true);
        public virtual void println(char[] c) => text(new string(c), true);
    }
}
