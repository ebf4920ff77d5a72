/*
 * Drives the translation servlet end to end through an in-memory POST request and checks the XML
 * replies. post builds a temp folder tree and writes the converter reply the servlet will read
 * into odtIn. It points the session's ODT properties at those folders, posts a TranslateDocument
 * body and returns the parsed reply after checking its content type and type attribute. The tests
 * then read the reply's Data element, the stored files it names and the command file left in
 * odtOut. Two tests use the Huffman encoder and decoder directly, and one reads the format table
 * without posting.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.enovtranslationservices.comp;
using com.quavanex.PPRNBbase.uid;
using Enterprise.Tests.Part108;
using Xunit;

namespace Enterprise.Tests.Part005
{
    /// <summary>A POST with an XML body; the reply kept as text.</summary>
    public class PostRequest : CATServletRequest
    {
        /// <summary>
        /// Request body as the signed bytes the Java stream types take, copied once from the UTF-8
        /// encoding of the constructor's string.
        /// </summary>
        private sbyte[] _body;
        /// <summary>
        /// _writer wraps _reply, so everything the servlet prints through getWriter lands here;
        /// Reply flushes first, otherwise text still buffered in the PrintWriter would be missing
        /// from the parsed reply.
        /// </summary>
        private java.io.StringWriter _reply = new java.io.StringWriter();
        private java.io.PrintWriter _writer;
        public string ContentType;
        /// <summary>
        /// Buffer.BlockCopy copies the raw bits, so a byte above 127 becomes negative as a Java
        /// byte would be, e.g. 0xC3 becomes -61.
        /// </summary>
        public PostRequest(string iBody) { byte[] b = Encoding.UTF8.GetBytes(iBody); _body = new sbyte[b.Length]; Buffer.BlockCopy(b, 0, _body, 0, b.Length); _writer = new java.io.PrintWriter(_reply); }
        public string Reply { get { _writer.flush(); return _reply.ToString(); } }
        public string getMethod() { return "POST"; }
        /// <summary>
        /// Each call returns a new stream at the start of the same body, so the body can be read
        /// more than once.
        /// </summary>
        public java.io.InputStream getInput() { return new java.io.ByteArrayInputStream(_body); }
        public java.io.PrintWriter getWriter() { return _writer; }
        /// <summary>
        /// Captured so post can check that the servlet declared text/xml for its reply.
        /// </summary>
        public void setContentType(string iMimeType) { ContentType = iMimeType; }
        public string getParameter(string iName) { return null; }
        public java.util.Hashtable getParameters() { return new java.util.Hashtable(); }
        public java.util.Enumeration getParameterNames() { return new java.util.Vector().elements(); }
        public string getRequestURI() { return "/ENOVTranslation.catservlet"; }
        /// <summary>
        /// Output is offered only through getWriter; a servlet asking for the raw stream fails the
        /// test with NotSupportedException.
        /// </summary>
        public java.io.OutputStream getOutput() { throw new NotSupportedException(); }
        public string getContentType() { return "text/xml"; }
        /// <summary>
        /// Counts UTF-8 bytes, not characters, so a body with non-ASCII text gives a larger number
        /// than its string length.
        /// </summary>
        public int getContentLength() { return _body.Length; }
        public void setCache(bool iCache) { }
        public void sendRedirect(string iURL) { }
        public void sendFullRedirect(string iFullURL) { }
        public string getHeader(string iName) { return null; }
        public CATBrowserProperties getBrowserProperties() { return null; }
        public string getRemoteHost() { return "127.0.0.1"; }
        /// <summary>
        /// Turns an error status into an exception, so the test fails where the error happens
        /// instead of on an empty reply.
        /// </summary>
        public void sendError(int iCode) { throw new InvalidOperationException("error " + iCode); }
        public void setContentLength(int iLength) { }
        public void setDateHeader(string iHeader, long iTime) { }
        public void setHeader(string iName, string iValue) { }
        public void resetResponse() { }
    }

    public class TranslationServletTests
    {
        /// <summary>
        /// Per-instance folder under the temp path; xUnit creates a new instance of the class for
        /// each test, so each test gets its own tree.
        /// </summary>
        private string _dir = Path.Combine(Path.GetTempPath(), "ts-" + Guid.NewGuid().ToString("N"));

        /// <summary>Posts a request for a model of the given definition type and extension (CATPart unless told), in the ODT test mode (reply read from odtIn/BLEU.cgr).</summary>
        private XmlDocument post(string definitionType, byte[] dtuReply, string extension = "CATPart")
        {
            // store receives converted files, odtOut the command the servlet writes, and odtIn the
            // reply it reads back; all three must exist before the request runs.
            Directory.CreateDirectory(_dir + "/store");
            Directory.CreateDirectory(_dir + "/odtOut");
            Directory.CreateDirectory(_dir + "/odtIn");
            // In the ODT mode set below the servlet takes its conversion result from this file, so
            // the bytes passed in decide what the reply holds.
            File.WriteAllBytes(_dir + "/odtIn/BLEU.cgr", dtuReply);
            // The appended setting points TSStorePath at this test's store folder, which the first
            // test checks the stored file path against.
            CATEnvironment env = PPRInstall.Env(new[] { "005" }, "resources/settings/TranslationService.CATSetting", "TSStorePath=" + _dir + "/store\n");
            CATSession session = new CATSession("ts", env);
            // ODTName names the command file: with case1 the servlet writes odtOut/case1.xmlDTU,
            // which the first two tests read.
            session.setProperty("ODTName", "case1");
            session.setProperty("ODTOut", _dir + "/odtOut");
            session.setProperty("ODTIn", _dir + "/odtIn");
            // The Id sent in the body is a RemoteFile UID built from the same path and extension
            // as the Path element, so both describe one model.
            string uid = PortalUID.getPortalUID("RemoteFile", "default", "/models/Bracket." + extension, extension).ToString();
            PostRequest request = new PostRequest("<TranslateDocument Version=\"0.1\"><Name value=\"Bracket\"/><Id value=\"" + uid + "\"/>"
                + "<Extension value=\"" + extension + "\"/><DefinitionType value=\"" + definitionType + "\"/><OS value=\"NONE\"/><Path value=\"/models/Bracket." + extension + "\"/>"
                + "<ViewerType>3</ViewerType><Format type=\"3D\">cgr</Format></TranslateDocument>");

            // processRequest has to return true for the request to count as handled before the
            // reply is read.
            Assert.True(new CATServletManager(env, null).processRequest("ENOVTranslation", "", session, request));
            Assert.Equal("text/xml", request.ContentType);
            XmlDocument reply = new XmlDocument();
            reply.LoadXml(request.Reply);
            Assert.Equal("response", reply.DocumentElement.GetAttribute("type"));
            return reply;
        }

        [Fact]
        public void RequestIsQueuedConvertedAndAnsweredWithTheStoredFile()
        {
            // Definition type Path with the default CATPart extension.
            XmlDocument reply = post("Path", Encoding.ASCII.GetBytes("CGR model data"));

            XmlElement data = (XmlElement)reply.SelectSingleNode("/Translate/Data");
            Assert.Equal("OK", data.GetAttribute("status"));
            // The Data text is a UID string; converting it back gives the adapter and the path the
            // servlet stored the result under.
            PortalUID file = PortalUIDServices.convertToUID(data.InnerText);
            Assert.Equal("ServerFile", file.getAdapter());
            Assert.StartsWith(_dir + "/store/", file.getID());
            // The stored file holds exactly the bytes placed in BLEU.cgr.
            Assert.Equal("CGR model data", File.ReadAllText(file.getID()));
            Assert.Equal("cgr", reply.SelectSingleNode("/Translate/ConversionType").InnerText);
            Assert.Equal("true", reply.SelectSingleNode("/Translate/MustDelete").InnerText);

            XmlDocument command = new XmlDocument();
            // The command file written for the converter has to name the model file and the cgr
            // target format.
            command.Load(_dir + "/odtOut/case1.xmlDTU");
            Assert.Contains("Bracket.CATPart", command.OuterXml);
            Assert.Contains("cgr", command.OuterXml);
        }

        [Fact]
        public void ModelWhoseExtensionIsMissingFromTheFormatTableIsConvertedLikeAPlainPart()
        {
            // STEP is sent with a matching Path and Id; the reply and stored file are expected to
            // be the same as for CATPart.
            XmlDocument reply = post("Path", Encoding.ASCII.GetBytes("CGR model data"), "STEP");

            XmlElement data = (XmlElement)reply.SelectSingleNode("/Translate/Data");
            Assert.Equal("OK", data.GetAttribute("status"));
            Assert.Equal("CGR model data", File.ReadAllText(PortalUIDServices.convertToUID(data.InnerText).getID()));
            Assert.Equal("cgr", reply.SelectSingleNode("/Translate/ConversionType").InnerText);
            Assert.Contains("Bracket.STEP", File.ReadAllText(_dir + "/odtOut/case1.xmlDTU"));
        }

        [Fact]
        public void HuffmanCompressedReplyIsDecodedIntoSheets()
        {
            // Each Sheet holds its content in Base64; the reply has to give back the decoded text,
            // e.g. side view, in the stored sheet file.
            string sheets = "<Result type=\"Tessellation\"><Master>front</Master>"
                + "<Sheet name=\"front\">" + Convert.ToBase64String(Encoding.ASCII.GetBytes("front view")) + "</Sheet>"
                + "<Sheet name=\"side\">" + Convert.ToBase64String(Encoding.ASCII.GetBytes("side view")) + "</Sheet></Result>";
            Directory.CreateDirectory(_dir);
            File.WriteAllText(_dir + "/sheets.xml", sheets);
            // The compressed file becomes the converter reply, so the servlet has to decode it
            // before it can split out the sheets.
            new HuffmanEncoder().encodeFile(new java.io.File(_dir + "/sheets.xml"), new java.io.File(_dir + "/sheets.huf"));
            byte[] compressed = File.ReadAllBytes(_dir + "/sheets.huf");

            XmlDocument reply = post("Path", compressed);

            XmlElement data = (XmlElement)reply.SelectSingleNode("/Translate/Data");
            Assert.Equal("multisheet", data.GetAttribute("type"));
            Assert.Equal("front", data.SelectSingleNode("MasterSheet").InnerText);
            XmlElement side = (XmlElement)data.SelectSingleNode("Sheet[@name='side']");
            PortalUID file = PortalUIDServices.convertToUID(side.InnerText);
            // Each sheet UID carries an isSheet parameter set to true.
            Assert.Equal("true", file.extractParameters().get("isSheet"));
            Assert.Equal("side view", File.ReadAllText(file.getID()));
        }

        [Fact]
        public void HuffmanRoundTripsFilesOfOneOrTwoByteValuesWithOneEncoder()
        {
            Directory.CreateDirectory(_dir);
            // One encoder is reused for all three inputs while each decode uses a new decoder, so
            // state the encoder keeps from one file must not spoil the next.
            HuffmanEncoder encoder = new HuffmanEncoder();
            // aaaa and dd each have one distinct byte value and abba has two, the smallest
            // alphabets a Huffman tree can have.
            foreach (string content in new[] { "aaaa", "abba", "dd" })
            {
                File.WriteAllText(_dir + "/in.txt", content);
                encoder.encodeFile(new java.io.File(_dir + "/in.txt"), new java.io.File(_dir + "/in.huf"));
                new HuffmanDecoder().decodeFile(new java.io.File(_dir + "/in.huf"), new java.io.File(_dir + "/out.txt"));
                Assert.Equal(content, File.ReadAllText(_dir + "/out.txt"));
            }
        }

        [Fact]
        public void UnknownDefinitionTypeIsAnsweredWithItsErrorCode()
        {
            // Ftp is not a definition type the servlet handles; the reply still has type response,
            // with the error status and code inside Data.
            XmlDocument reply = post("Ftp", new byte[0]);

            XmlElement data = (XmlElement)reply.SelectSingleNode("/Translate/Data");
            Assert.Equal("error", data.GetAttribute("status"));
            Assert.Equal("ERROR_UNKNOWN_DEFINITION_TYPE", data.SelectSingleNode("ErrorCode").InnerText);
        }

        [Fact]
        public void FormatTableComesFromViewerFormatSupport()
        {
            CATSession session = new CATSession("fmt", PPRInstall.Env(new[] { "005" }));
            // The parser reads the table through the session's environment; its keys are
            // upper-case format names.
            java.util.Hashtable formats = new com.quavanex.enovtranslationservices.utils.SupportedFilesParser(session).getFormats();

            var cgr = (com.quavanex.enovtranslationservices.utils.SupportedFormat)formats.get("CGR");
            var product = (com.quavanex.enovtranslationservices.utils.SupportedFormat)formats.get("CATPRODUCT");
            Assert.True(cgr.isDirect());
            Assert.False(product.isDirect());
            Assert.True(product.isAssembly());
            Assert.True(product.isMultiCAD());
            // A name missing from the table gives null rather than an exception.
            Assert.Null(formats.get("XYZ"));
        }
    }
}
