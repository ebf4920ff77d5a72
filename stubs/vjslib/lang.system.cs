// Replacement for the J# runtime (vjslib): java.lang.System, Math, StringBuffer and Thread over the .NET library.
using System.Globalization;
using Sys = global::System;

namespace java.lang
{
    public static class System
    {
        /// <summary>out and err print through the console's current writers, so Console.SetOut redirects them too.</summary>
        public static java.io.PrintStream @out = new java.io.PrintStream(new ConsoleStream(false), true);
        public static java.io.PrintStream err = new java.io.PrintStream(new ConsoleStream(true), true);
        static java.util.Properties props;
        public static void setOut(java.io.PrintStream s) { @out = s; }
        public static void setErr(java.io.PrintStream s) { err = s; }
        public static long currentTimeMillis() => (Sys.DateTime.UtcNow.Ticks - 621355968000000000L) / 10000;
        public static void exit(int status) => Sys.Environment.Exit(status);
        public static string getenv(string name) => Sys.Environment.GetEnvironmentVariable(name);
        public static java.util.Properties getProperties()
        {
            lock (typeof(System))
            {
                if (props == null)
                {
                    var p = new java.util.Properties();
                    var os = Sys.Environment.OSVersion.Platform;
                    // Any platform other than Win32NT or MacOSX is named Linux, and os.arch is
                    // amd64 on every 64-bit OS whatever the processor, while Java reports the real
                    // values; java.version and java.vendor below are fixed strings.
                    p.setProperty("os.name", os == Sys.PlatformID.Win32NT ? "Windows NT" : os == Sys.PlatformID.MacOSX ? "Mac OS X" : "Linux");
                    p.setProperty("os.version", Sys.Environment.OSVersion.Version.ToString());
                    p.setProperty("os.arch", Sys.Environment.Is64BitOperatingSystem ? "amd64" : "x86");
                    p.setProperty("user.name", Sys.Environment.UserName);
                    p.setProperty("user.home", Sys.Environment.GetFolderPath(Sys.Environment.SpecialFolder.UserProfile));
                    p.setProperty("user.dir", Sys.Environment.CurrentDirectory);
                    p.setProperty("java.io.tmpdir", Sys.IO.Path.GetTempPath());
                    p.setProperty("file.separator", Sys.IO.Path.DirectorySeparatorChar.ToString());
                    p.setProperty("path.separator", Sys.IO.Path.PathSeparator.ToString());
                    p.setProperty("line.separator", Sys.Environment.NewLine);
                    p.setProperty("file.encoding", Sys.Text.Encoding.Default.WebName);
                    p.setProperty("java.version", "1.1.4");
                    p.setProperty("java.vendor", "Microsoft Corp.");
                    props = p;
                }
                return props;
            }
        }
        public static void setProperties(java.util.Properties p) { lock (typeof(System)) props = p; }
        public static string getProperty(string key) => getProperties().getProperty(key);
        public static string getProperty(string key, string def) => getProperties().getProperty(key, def);
        public static string setProperty(string key, string value) => (string)getProperties().setProperty(key, value);

        /// <summary>arraycopy: checks bounds as Java does; overlapping copies within one array are safe.</summary>
        public static void arraycopy(object src, int srcPos, object dest, int destPos, int length)
        {
            if (src == null || dest == null) throw new NullPointerException();
            var s = src as Sys.Array; var d = dest as Sys.Array;
            if (s == null || d == null) throw new ArrayStoreException();
            if (srcPos < 0 || destPos < 0 || length < 0 || srcPos + length > s.Length || destPos + length > d.Length) throw new ArrayIndexOutOfBoundsException();
            // a byte[] passed as a Java sbyte[] (cast through Array): both are bytes, copied as such
            if ((s is byte[] || s is sbyte[]) && (d is byte[] || d is sbyte[])) { Sys.Buffer.BlockCopy(s, srcPos, d, destPos, length); return; }
            // Array.Copy widens primitive elements, so copying an int[] into a long[] succeeds
            // here, whereas Java's arraycopy throws ArrayStoreException.
            try { Sys.Array.Copy(s, srcPos, d, destPos, length); }
            catch (Sys.InvalidCastException) { throw new ArrayStoreException(); }
            catch (Sys.ArrayTypeMismatchException) { throw new ArrayStoreException(); }
        }
    }
    sealed class ConsoleStream : java.io.OutputStream
    {
        readonly bool error; readonly Sys.Text.Decoder decoder = Sys.Text.Encoding.Default.GetDecoder();
        readonly Sys.IO.MemoryStream pending = new Sys.IO.MemoryStream();
        public ConsoleStream(bool error) { this.error = error; }
        public override void write(int b) { lock (pending) pending.WriteByte((byte)b); }
        public override void write(sbyte[] b, int off, int len) { lock (pending) pending.Write(Bytes.toNet(b), off, len); }
        public override void flush()
        {
            lock (pending)
            {
                var bytes = pending.ToArray(); pending.SetLength(0);
                var chars = new char[decoder.GetCharCount(bytes, 0, bytes.Length)];
                decoder.GetChars(bytes, 0, bytes.Length, chars, 0);
                var w = error ? Sys.Console.Error : Sys.Console.Out;
                w.Write(chars); w.Flush();
            }
        }
    }

    [Sys.Serializable] public class ArrayStoreException : RuntimeException { public ArrayStoreException() { } public ArrayStoreException(string m) : base(m) { } }

    public static class Math
    {
        public static int max(int a, int b) => a > b ? a : b;
        public static long max(long a, long b) => a > b ? a : b;
        public static float max(float a, float b) => Sys.Math.Max(a, b);
        public static double max(double a, double b) => Sys.Math.Max(a, b);
        public static int min(int a, int b) => a < b ? a : b;
        public static long min(long a, long b) => a < b ? a : b;
        public static float min(float a, float b) => Sys.Math.Min(a, b);
        public static double min(double a, double b) => Sys.Math.Min(a, b);
        public static int abs(int a) => a < 0 ? -a : a;
        public static long abs(long a) => a < 0 ? -a : a;
        public static float abs(float a) => Sys.Math.Abs(a);
        public static double abs(double a) => Sys.Math.Abs(a);
        public static double floor(double a) => Sys.Math.Floor(a);
        public static long round(double a) => (long)Sys.Math.Floor(a + 0.5);
        public static int round(float a) => (int)Sys.Math.Floor(a + 0.5f);
        static readonly Sys.Random rnd = new Sys.Random();
        public static double random() { lock (rnd) return rnd.NextDouble(); }
    }

    /// <summary>
    /// None of these methods take a lock, unlike Java's StringBuffer, whose methods are
    /// synchronized.
    /// </summary>
    public sealed class StringBuffer
    {
        readonly Sys.Text.StringBuilder sb;
        public StringBuffer() { sb = new Sys.Text.StringBuilder(16); }
        public StringBuffer(int capacity) { if (capacity < 0) throw new NegativeArraySizeException(); sb = new Sys.Text.StringBuilder(capacity); }
        /// <summary>
        /// Capacity here is the larger of 16 and the string's length, not Java's length plus 16:
        /// for "abc", capacity() gives 16 where Java gives 19.
        /// </summary>
        public StringBuffer(string s) { if (s == null) throw new NullPointerException(); sb = new Sys.Text.StringBuilder(s); }
        public StringBuffer append(string s) { sb.Append(s ?? "null"); return this; }
        public StringBuffer append(object o) { sb.Append(StringValue.of(o)); return this; }
        public StringBuffer append(StringBuffer b) { sb.Append(b == null ? "null" : b.ToString()); return this; }
        public StringBuffer append(char c) { sb.Append(c); return this; }
        /// <summary>
        /// A null array appends nothing, because StringBuilder.Append ignores a null char[],
        /// whereas Java throws NullPointerException.
        /// </summary>
        public StringBuffer append(char[] c) { sb.Append(c); return this; }
        public StringBuffer append(char[] c, int offset, int len) { sb.Append(c, offset, len); return this; }
        public StringBuffer append(bool b) { sb.Append(b ? "true" : "false"); return this; }
        public StringBuffer append(int i) { sb.Append(i.ToString(CultureInfo.InvariantCulture)); return this; }
        public StringBuffer append(long l) { sb.Append(l.ToString(CultureInfo.InvariantCulture)); return this; }
        public StringBuffer append(float f) { sb.Append(StringValue.of(f)); return this; }
        public StringBuffer append(double d) { sb.Append(StringValue.of(d)); return this; }
        public StringBuffer insert(int offset, string s) { check(offset, sb.Length); sb.Insert(offset, s ?? "null"); return this; }
        public StringBuffer insert(int offset, char c) { check(offset, sb.Length); sb.Insert(offset, c); return this; }
        public StringBuffer insert(int offset, object o) => insert(offset, StringValue.of(o));
        public StringBuffer insert(int offset, int i) => insert(offset, i.ToString(CultureInfo.InvariantCulture));
        public int length() => sb.Length;
        public int capacity() => sb.Capacity;
        public char charAt(int i) { check(i, sb.Length - 1); return sb[i]; }
        public void setLength(int n)
        {
            if (n < 0) throw new StringIndexOutOfBoundsException(n);
            if (n < sb.Length) sb.Length = n; else sb.Append('\0', n - sb.Length);
        }
        public StringBuffer reverse() { var a = sb.ToString().ToCharArray(); Sys.Array.Reverse(a); sb.Clear().Append(a); return this; }
        public StringBuffer delete(int start, int end)
        {
            if (end > sb.Length) end = sb.Length;
            if (start < 0 || start > end) throw new StringIndexOutOfBoundsException(start);
            sb.Remove(start, end - start); return this;
        }
        public StringBuffer replace(int start, int end, string s)
        {
            if (start < 0 || start > sb.Length || start > end) throw new StringIndexOutOfBoundsException(start);
            if (end > sb.Length) end = sb.Length;
            // A null s inserts nothing and leaves the range removed, whereas Java throws
            // NullPointerException.
            sb.Remove(start, end - start).Insert(start, s); return this;
        }
        public string substring(int start) => substring(start, sb.Length);
        public string substring(int start, int end)
        {
            if (start < 0 || end > sb.Length || start > end) throw new StringIndexOutOfBoundsException(start);
            return sb.ToString(start, end - start);
        }
        public int indexOf(string s) => sb.ToString().IndexOf(s, Sys.StringComparison.Ordinal);
        public int lastIndexOf(string s) => sb.ToString().LastIndexOf(s, Sys.StringComparison.Ordinal);
        public void getChars(int srcBegin, int srcEnd, char[] dst, int dstBegin) => sb.CopyTo(srcBegin, dst, dstBegin, srcEnd - srcBegin);
        static void check(int i, int max) { if (i < 0 || i > max) throw new StringIndexOutOfBoundsException(i); }
        public override string ToString() => sb.ToString();
        public string toString() => sb.ToString();
    }

    public class Thread : Runnable
    {
        [Sys.ThreadStatic] static Thread current;
        static int count;
        readonly Runnable target; string name; bool daemon; int priority = NORM_PRIORITY;
        Sys.Threading.Thread thread; volatile bool interrupted;
        public const int MIN_PRIORITY = 1, NORM_PRIORITY = 5, MAX_PRIORITY = 10;
        public Thread() : this(null, null) { }
        public Thread(Runnable target) : this(target, null) { }
        public Thread(string name) : this(null, name) { }
        public Thread(Runnable target, string name) { this.target = target; this.name = name ?? "Thread-" + Sys.Threading.Interlocked.Increment(ref count); }
        public virtual void run() { target?.run(); }
        public virtual void start()
        {
            lock (this)
            {
                if (thread != null) throw new IllegalThreadStateException();
                thread = new Sys.Threading.Thread(() =>
                {
                    current = this;
                    try { run(); }
                    catch (Sys.Threading.ThreadInterruptedException) { }
                    catch (Sys.Exception e) { System.err.println("Exception in thread \"" + name + "\" " + e); }
                }) { IsBackground = daemon, Name = name };
                thread.Start();
            }
        }
        public static Thread currentThread()
        {
            // A thread not started through this class, such as a pool thread, is wrapped under its
            // .NET name or, if it has none, "main".
            if (current == null) { current = new Thread((Runnable)null, Sys.Threading.Thread.CurrentThread.Name ?? "main"); current.thread = Sys.Threading.Thread.CurrentThread; }
            return current;
        }
        public static void sleep(long millis)
        {
            if (millis < 0) throw new IllegalArgumentException("timeout value is negative");
            try { Sys.Threading.Thread.Sleep(Sys.TimeSpan.FromMilliseconds(millis)); }
            catch (Sys.Threading.ThreadInterruptedException) { throw new InterruptedException("sleep interrupted"); }
        }
        public static void @yield() => Sys.Threading.Thread.Yield();
        public virtual bool isAlive() => thread != null && thread.IsAlive;
        public virtual void join() { try { thread?.Join(); } catch (Sys.Threading.ThreadInterruptedException) { throw new InterruptedException(); } }
        public virtual void join(long millis) { try { if (millis == 0) thread?.Join(); else thread?.Join(Sys.TimeSpan.FromMilliseconds(millis)); } catch (Sys.Threading.ThreadInterruptedException) { throw new InterruptedException(); } }
        public virtual void interrupt() { interrupted = true; thread?.Interrupt(); }
        public virtual void setDaemon(bool on) { if (thread != null) throw new IllegalThreadStateException(); daemon = on; }
        public virtual void setName(string n) { name = n; }
        public virtual string getName() => name;
        /// <summary>
        /// The priority is only stored and shown by ToString and is never applied to the .NET
        /// thread.
        /// </summary>
        public virtual void setPriority(int p) { if (p < MIN_PRIORITY || p > MAX_PRIORITY) throw new IllegalArgumentException(); priority = p; }
        public new virtual object MemberwiseClone() => base.MemberwiseClone();
        public override string ToString() => "Thread[" + name + "," + priority + ",main]";
    }
    [Sys.Serializable] public class IllegalThreadStateException : IllegalArgumentException { public IllegalThreadStateException() { } public IllegalThreadStateException(string m) : base(m) { } }
}
