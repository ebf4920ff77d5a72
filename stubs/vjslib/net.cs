// Replacement for the J# runtime (vjslib): java.net (URL, sockets, InetAddress) and java.security
// (MessageDigest, SecureRandom) over System.Net and System.Security.Cryptography.
using Sys = global::System;
using SN = global::System.Net;

namespace java.net
{
    /// <summary>
    /// Java's java.net and java.security types carried over System.Uri, System.Net DNS and sockets,
    /// and .NET hash and random-number classes, with Java exception types in place of the .NET
    /// ones.
    /// </summary>
    [Sys.Serializable] public class MalformedURLException : java.io.IOException { public MalformedURLException() { } public MalformedURLException(string m) : base(m) { } }
    [Sys.Serializable] public class UnknownHostException : java.io.IOException { public UnknownHostException() { } public UnknownHostException(string m) : base(m) { } }
    [Sys.Serializable] public class SocketException : java.io.IOException { public SocketException() { } public SocketException(string m) : base(m) { } }

    public sealed class URL
    {
        readonly Sys.Uri uri; readonly string spec;
        public URL(string spec)
        {
            if (spec == null || spec.IndexOf(':') <= 0) throw new MalformedURLException("no protocol: " + spec);
            if (!Sys.Uri.TryCreate(spec, Sys.UriKind.Absolute, out uri)) throw new MalformedURLException(spec);
            this.spec = spec;
        }
        public URL(string protocol, string host, int port, string file) : this(protocol + "://" + host + (port >= 0 ? ":" + port : "") + file) { }
        public URL(URL context, string spec) : this(new Sys.Uri(context.uri, spec).ToString()) { }
        public string getHost() => uri.Host;
        public int getPort() => uri.IsDefaultPort ? -1 : uri.Port;
        public string getFile() => uri.IsFile ? uri.AbsolutePath : uri.PathAndQuery;
        public string getPath() => uri.AbsolutePath;
        public string getQuery() => uri.Query.Length > 0 ? uri.Query.Substring(1) : null;
        /// <summary>
        /// Compares the Uri values only, with no host lookup, while Java's URL.equals resolves both
        /// hosts.
        /// </summary>
        public override bool Equals(object o) => o is URL u && u.uri.Equals(uri);
        public override int GetHashCode() => uri.GetHashCode();
        public override string ToString() => spec;
    }

    public sealed class InetAddress
    {
        readonly SN.IPAddress address; readonly string host;
        InetAddress(string host, SN.IPAddress a) { this.host = host; address = a; }
        public static InetAddress getLocalHost()
        {
            string h = SN.Dns.GetHostName();
            // When the local name cannot be resolved, this falls back to the loopback address,
            // where Java's getLocalHost throws UnknownHostException.
            try { var a = SN.Dns.GetHostAddresses(h); return new InetAddress(h, a.Length > 0 ? a[0] : SN.IPAddress.Loopback); }
            catch (SN.Sockets.SocketException) { return new InetAddress(h, SN.IPAddress.Loopback); }
        }
        public string getHostName() { if (host != null) return host; try { return SN.Dns.GetHostEntry(address).HostName; } catch (Sys.Exception) { return address.ToString(); } }
        public string getHostAddress() => address.ToString();
        public override bool Equals(object o) => o is InetAddress i && i.address.Equals(address);
        public override int GetHashCode() => address.GetHashCode();
        public override string ToString() => (host ?? "") + "/" + address;
    }

    public class Socket
    {
        internal readonly SN.Sockets.TcpClient client; java.io.InputStream input; java.io.OutputStream output;
        internal Socket(SN.Sockets.TcpClient c) { client = c; }
        public Socket(string host, int port)
        {
            client = new SN.Sockets.TcpClient();
            // Every socket error other than an unknown host becomes a plain SocketException, so a
            // refused connection never comes out as Java's ConnectException.
            try { client.Connect(host, port); }
            catch (SN.Sockets.SocketException e) when (e.SocketErrorCode == SN.Sockets.SocketError.HostNotFound) { throw new UnknownHostException(host); }
            catch (SN.Sockets.SocketException e) { throw new SocketException(e.Message); }
        }
        public virtual java.io.InputStream getInputStream() => input ?? (input = new SocketIn(this));
        public virtual java.io.OutputStream getOutputStream() => output ?? (output = new java.io.OutputStream.Wrapped(client.GetStream()));
        public virtual int getPort() => ((SN.IPEndPoint)client.Client.RemoteEndPoint).Port;
        public virtual void close() => client.Close();

        sealed class SocketIn : java.io.InputStream
        {
            readonly Socket s; public SocketIn(Socket s) { this.s = s; }
            public override int read() { var b = new sbyte[1]; return read(b, 0, 1) <= 0 ? -1 : b[0] & 0xff; }
            public override int read(sbyte[] b, int off, int len)
            {
                if (len == 0) return 0;
                var t = new byte[len]; int n;
                try { n = s.client.GetStream().Read(t, 0, len); }
                catch (Sys.IO.IOException e) { throw new SocketException(e.Message); }
                catch (Sys.ObjectDisposedException) { throw new SocketException("Socket closed"); }
                if (n <= 0) return -1; Sys.Buffer.BlockCopy(t, 0, b, off, n); return n;
            }
            public override int available() => s.client.Available;
            public override void close() => s.close();
        }
    }

    public class ServerSocket
    {
        readonly SN.Sockets.TcpListener listener;
        public ServerSocket(int port) : this(port, 50) { }
        public ServerSocket(int port, int backlog)
        {
            listener = new SN.Sockets.TcpListener(SN.IPAddress.Any, port);
            try { listener.Start(backlog); } catch (SN.Sockets.SocketException e) { throw new SocketException(e.Message); }
        }
        public virtual Socket accept()
        {
            try { return new Socket(listener.AcceptTcpClient()); }
            catch (SN.Sockets.SocketException e) { throw new SocketException(e.Message); }
            catch (Sys.ObjectDisposedException) { throw new SocketException("Socket closed"); }
            catch (Sys.InvalidOperationException) { throw new SocketException("Socket is not bound yet"); }
        }
        public virtual int getLocalPort() => ((SN.IPEndPoint)listener.LocalEndpoint).Port;
        public virtual void close() => listener.Stop();
    }
}

namespace java.security
{
    [Sys.Serializable] public class NoSuchAlgorithmException : java.lang.Exception { public NoSuchAlgorithmException() { } public NoSuchAlgorithmException(string m) : base(m) { } }

    public class MessageDigest
    {
        readonly Sys.Security.Cryptography.HashAlgorithm h; readonly string name;
        readonly Sys.IO.MemoryStream data = new Sys.IO.MemoryStream();
        MessageDigest(string name, Sys.Security.Cryptography.HashAlgorithm h) { this.name = name; this.h = h; }
        public static MessageDigest getInstance(string algorithm)
        {
            switch (algorithm.ToUpperInvariant().Replace("-", ""))
            {
                case "MD5": return new MessageDigest(algorithm, Sys.Security.Cryptography.MD5.Create());
                case "SHA": case "SHA1": return new MessageDigest(algorithm, Sys.Security.Cryptography.SHA1.Create());
                case "SHA256": return new MessageDigest(algorithm, Sys.Security.Cryptography.SHA256.Create());
                default: throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
            }
        }
        public virtual void update(sbyte b) => data.WriteByte((byte)b);
        public virtual void update(sbyte[] b) => update(b, 0, b.Length);
        public virtual void update(sbyte[] b, int off, int len) => data.Write(java.lang.Bytes.toNet(b), off, len);
        public virtual sbyte[] digest() { var r = h.ComputeHash(data.ToArray()); data.SetLength(0); return java.lang.Bytes.toJava(r); }
        public virtual sbyte[] digest(sbyte[] b) { update(b); return digest(); }
        public virtual void reset() => data.SetLength(0);
    }

    public class SecureRandom : java.util.Random
    {
        public SecureRandom() : base(new Crypto()) { }
        sealed class Crypto : Sys.Random
        {
            readonly Sys.Security.Cryptography.RandomNumberGenerator g = Sys.Security.Cryptography.RandomNumberGenerator.Create();
            protected override double Sample() { var b = new byte[8]; lock (g) g.GetBytes(b); return (Sys.BitConverter.ToUInt64(b, 0) >> 11) / (double)(1UL << 53); }
            public override int Next(int min, int max) => (int)(min + (long)(Sample() * ((long)max - min)));
            public override int Next(int max) => (int)(Sample() * max);
            public override int Next() => Next(int.MaxValue);
            public override void NextBytes(byte[] buffer) { lock (g) g.GetBytes(buffer); }
        }
    }
}
