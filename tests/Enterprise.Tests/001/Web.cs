/*
 * An in-memory servlet harness. Req plays both request and response: it holds the parameters,
 * headers and body bytes handed in and collects the output, content type, redirect and error code
 * sent back. Web builds each session on a new environment and temp folder, puts fixed-width font
 * metrics into the Default theme, and runs a servlet with the current session set for the length
 * of the call. Tests call Session, then UseMetrics, then Run, and read the answer from the
 * returned Req.
 */
using System;
using System.IO;
using System.Text;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace Enterprise.Tests.Part001
{
    /// <summary>One servlet request and its answer kept in memory, as the servlet manager hands them to a servlet.</summary>
    public class Req : CATServletRequest
    {
        public java.util.Hashtable Params = new java.util.Hashtable();
        public java.util.Hashtable Headers = new java.util.Hashtable();
        public MemoryStream Out = new MemoryStream();
        /// <summary>
        /// UserAgent is what getBrowserProperties looks up; the other defaults give a GET to "/".
        /// </summary>
        public string ContentType, Redirect, Uri = "/", Method = "GET", UserAgent = "Mozilla/5.0 (X11; Linux x86_64)";
        public byte[] In = new byte[0];
        public int Error;
        private java.io.PrintWriter _writer;
        private Stream2 _stream;

        public Req(params string[] nameValues)
        {
            // Takes name and value pairs; an odd trailing name is dropped, so Req("w", "30", "h")
            // sets only w.
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
                Params.put(nameValues[i], nameValues[i + 1]);
        }

        /// <summary>
        /// Flushes the writer first so that characters still buffered in it reach Out, then decodes
        /// all of Out as UTF-8.
        /// </summary>
        public string Text { get { if (_writer != null) _writer.flush(); return Encoding.UTF8.GetString(Out.ToArray()); } }

        private class Stream2 : java.io.OutputStream
        {
            private MemoryStream _m;
            public Stream2(MemoryStream m) { _m = m; }
            /// <summary>
            /// Keeps the low eight bits of each value written.
            /// </summary>
            public override void write(int b) { _m.WriteByte((byte)b); }
        }

        public string getParameter(string iName) { return (string)Params.get(iName); }
        public java.util.Hashtable getParameters() { return Params; }
        public java.util.Enumeration getParameterNames() { return Params.keys(); }
        public string getRequestURI() { return Uri; }
        /// <summary>
        /// Made once on first use; the writer is built over this same stream, so both end up in
        /// Out.
        /// </summary>
        public java.io.OutputStream getOutput() { return _stream ?? (_stream = new Stream2(Out)); }
        public java.io.PrintWriter getWriter() { return _writer ?? (_writer = new java.io.PrintWriter(new java.io.OutputStreamWriter(getOutput(), "UTF-8"))); }
        /// <summary>
        /// ByteArrayInputStream takes sbyte[], so In is copied into one; each call gives a new
        /// stream that reads from the start.
        /// </summary>
        public java.io.InputStream getInput() { sbyte[] b = new sbyte[In.Length]; Buffer.BlockCopy(In, 0, b, 0, In.Length); return new java.io.ByteArrayInputStream(b); }
        public string getContentType() { return (string)Headers.get("Content-Type"); }
        public int getContentLength() { return In.Length; }
        public void setCache(bool iCache) { }
        public void sendRedirect(string iURL) { Redirect = iURL; }
        /// <summary>
        /// Both redirect methods write the same field, so the last call wins.
        /// </summary>
        public void sendFullRedirect(string iFullURL) { Redirect = iFullURL; }
        public string getHeader(string iName) { return (string)Headers.get(iName); }
        public CATBrowserProperties getBrowserProperties() { return CATBrowserProperties.get(UserAgent); }
        public string getRemoteHost() { return "127.0.0.1"; }
        public void sendError(int iCode) { Error = iCode; }
        public void setContentType(string iMimeType) { ContentType = iMimeType; }
        public void setContentLength(int iLength) { }
        public void setDateHeader(string iHeader, long iTime) { }
        public void setHeader(string iName, string iValue) { Headers.put(iName, iValue); }
        public string getMethod() { return Method; }
        /// <summary>
        /// Empties Out, so Text shows only what is written after the reset.
        /// </summary>
        public void resetResponse() { Out.SetLength(0); }
    }

    /// <summary>Sessions on an environment whose CATInstallPath lists a throwaway folder, then the parts' install folders.</summary>
    public static class Web
    {
        static Web()
        {
            // The drawing back end (064) is found by class name, as in the web application's bin folder.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(com.quavanex.catjdialog.catjdgdotobj.CATDotColor).TypeHandle);
        }

        public static string Root([System.Runtime.CompilerServices.CallerFilePath] string iFile = null)
        {
            // Three levels up from the folder of this source file, whose path comes from
            // CallerFilePath at compile time: tests/Enterprise.Tests/001 leads to the folder that
            // holds tests.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(iFile), "../../.."));
        }

        /// <summary>files: relative path, text, ... ; values: NAME=value environment entries.</summary>
        public static CATSession Session(string[] parts, string[] values, params string[] files)
        {
            // A new temp folder per session, named by a GUID, so sessions never share written
            // files.
            string tmp = Path.Combine(Path.GetTempPath(), "html-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(tmp);
            // Files come as path and text pairs; an odd trailing entry is skipped, and missing
            // subfolders are created first.
            for (int i = 0; i + 1 < files.Length; i += 2)
            {
                string f = Path.Combine(tmp, files[i]);
                Directory.CreateDirectory(Path.GetDirectoryName(f));
                File.WriteAllText(f, files[i + 1]);
            }
            string path = tmp;
            foreach (string p in parts)
                path += ";" + Directory.GetDirectories(Root(), p + "_*")[0] + "/install";
            CATEnvironment env = new CATEnvironment("html" + Guid.NewGuid().ToString("N"));
            env.setValue("CATInstallPath", path);
            foreach (string v in values ?? new string[0])
                env.setValue(v.Substring(0, v.IndexOf('=')), v.Substring(v.IndexOf('=') + 1));
            return new CATSession(Guid.NewGuid().ToString("N"), env);
        }

        /// <summary>
        /// Fixed-width text metrics for the theme's fonts: 064 measures text with user32/gdi32 calls,
        /// which Mono does not have.
        /// </summary>
        public class Metrics : com.quavanex.catjdialog.theme.CATIFont
        {
            public string getFamily() { return "Verdana"; }
            public int getStyle() { return 0; }
            public int getSize() { return 11; }
            public bool canDisplay(string s) { return true; }
            /// <summary>
            /// Seven pixels per character and 13 high, so "OK" measures 14 by 13 and a null label 0
            /// by 13.
            /// </summary>
            public com.quavanex.catjdialog.CATSize getStringDimension(string label) { return new com.quavanex.catjdialog.CATSize(7 * (label ?? "").Length, 13); }
        }

        public static void UseMetrics(CATSession iSession, params string[] iKeys)
        {
            // Only the Default theme of this session gets the metrics.
            com.quavanex.catjdialog.theme.CATTheme theme = com.quavanex.catjdialog.catjdghtml.CATHTMLTheme.getTheme(iSession, "Default");
            foreach (string key in iKeys)
                theme.setValue(key, new Metrics());
        }

        /// <summary>Runs the request on the servlet as the servlet manager does: current session set, named servlet.</summary>
        public static Req Run(CATServlet iServlet, string iName, CATSession iSession, string iPath, Req iRequest)
        {
            iServlet.setName(iName);
            CATSession.setCurrentSession(iSession);
            // The finally clears the current session even when the servlet throws, and the
            // exception still propagates; on success the same Req comes back holding the answer.
            try { iServlet.request(iPath, iSession, iRequest); }
            finally { CATSession.setCurrentSession(null); }
            return iRequest;
        }
    }
}
