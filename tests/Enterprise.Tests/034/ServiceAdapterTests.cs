/*
 * Runs the adaplet's service operations through the shared host singleton and checks the string
 * arrays they return. Object results are lines such as "10|1 type_Document  D-001 A": an id, the
 * type, the name and the revision. A failed call comes back as a single string starting with "! "
 * and the exception type, not as a thrown exception. The tests rely on the host's fixture data:
 * documents 10|1 and 10|2, and a part 11|3 linked from 10|1. The last two tests go through Send
 * instead, once to a file viewer page and once with a SOAP envelope.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.Part034
{
    /// <summary>The adaplet's jobs as the web service (068) calls them, for the Matrix user "Designer Matrix" (PLM user designer).</summary>
    public class ServiceAdapterTests
    {
        /// <summary>
        /// Passed as the first argument of every call; the mapping test below shows the host turns
        /// this name into the session user "designer" and refuses names it lacks.
        /// </summary>
        private const string User = "Designer Matrix";

        /// <summary>
        /// Runs Init before the requested method, so each call sees the schema whatever order the
        /// tests run in. For method "Init" this means Init runs twice, and the second result is
        /// returned.
        /// </summary>
        private static string[] Call(string method, params object[] args)
        {
            MatrixHost host = MatrixHost.Instance;
            host.Call("Init");
            return host.Call(method, args);
        }

        [Fact]
        public void InitCreatesTheSchemaAndItsXml()
        {
            // Init returns the whole schema as one XML string, checked here by name attributes.
            // The part type has no cn_id attribute, which is why parts are listed without a name
            // further down.
            string xml = Call("Init").Single();
            Assert.Contains("name=\"type_Document\"", xml);
            Assert.Contains("name=\"type_ST_Part\"", xml);
            Assert.Contains("name=\"attribute_ST_Document_cn_title\"", xml);
            Assert.Contains("name=\"attribute_Title\"", xml);
            Assert.Contains("name=\"attribute_ST_Part_revision\"", xml);
            Assert.DoesNotContain("attribute_ST_Part_cn_id", xml);
            Assert.Contains("name=\"relationship_ST_DocPart\" display=\"ST Document Part\" from=\"type_Document\" to=\"type_ST_Part\"", xml);
            Assert.Contains("name=\"policy_Documents\"", xml);
        }

        [Fact]
        public void QueryByPatternsAndWhereClause()
        {
            // After the user come the type, name and revision patterns, a fourth "*", a
            // where-clause XML, a flag and a number. Both "*" and "%" act as wildcards:
            // "type_Doc*" and "D-00%" match both documents. The result is sorted because its order
            // is not part of the contract; the next line keeps only revision "B".
            Assert.Equal(new[] { "10|1 type_Document  D-001 A", "10|2 type_Document  D-002 B" },
                Call("query", User, "type_Doc*", "D-00%", "*", "*", "", false, 0).OrderBy(o => o));
            Assert.Equal(new[] { "10|2 type_Document  D-002 B" }, Call("query", User, "type_Document", "*", "B", "*", "", false, 0));

            // An OR of an exact "Spec" and a case-insensitive "pl%" on the title matches both
            // documents, whose titles are "Spec" and "Plan". The NOT_EQUAL clause that follows
            // leaves only D-002.
            string where = "<WHERE><OR><EQUAL id=\"ATTRIBUTE\" name=\"attribute_ST_Document_cn_title\">Spec</EQUAL>"
                + "<MATCH_IGNORE_CASE id=\"ATTRIBUTE\" name=\"attribute_ST_Document_cn_title\">pl%</MATCH_IGNORE_CASE></OR></WHERE>";
            Assert.Equal(2, Call("query", User, "type_Document", "*", "*", "*", where, false, 0).Length);
            where = "<WHERE><NOT_EQUAL id=\"ATTRIBUTE\" name=\"attribute_ST_Document_cn_title\">Spec</NOT_EQUAL></WHERE>";
            Assert.Equal(new[] { "10|2 type_Document  D-002 B" }, Call("query", User, "type_Document", "*", "*", "*", where, false, 0));
        }

        [Fact]
        public void QueryNextReturnsTheFollowingPage()
        {
            // The last two arguments are page size and page index. With size 1, pages 0 and 1 each
            // hold a different one of the two documents, and page 2 in the next test is past the
            // end and empty.
            string[] first = Call("queryNext", User, "type_Document", "*", "*", "*", "", 1, 0);
            string[] second = Call("queryNext", User, "type_Document", "*", "*", "*", "", 1, 1);
            Assert.Single(first);
            Assert.Single(second);
            Assert.NotEqual(first[0], second[0]);
        }

        [Fact]
        public void QueryNextPastTheLastPageIsEmpty()
        {
            Assert.Empty(Call("queryNext", User, "type_Document", "*", "*", "*", "", 1, 2));
        }

        [Fact]
        public void BasicsAndAttributesOfObjects()
        {
            // Part's identifier is not in the schema, so its objects come without a name.
            Assert.Equal(new[] { "10|1 type_Document  D-001 A", "11|3 type_ST_Part  A" }, Call("getBasicsList", User, new[] { "10|1", "11|3" }).OrderBy(b => b));
            // getSingleAttribute gives the bare value, while getAllAttributes gives name=value
            // strings.
            Assert.Equal(new[] { "Spec" }, Call("getSingleAttribute", User, "10|1", "attribute_ST_Document_cn_title"));
            Assert.Contains("attribute_ST_Document_cn_title=Plan", Call("getAllAttributes", User, "10|2"));
        }

        [Fact]
        public void LookupTnrFindsOneObject()
        {
            // The lookup reads the basic attributes only, so the object comes without its name.
            Assert.Equal(new[] { "10|2 type_Document  B" }, Call("lookupTNR", User, "type_Document", "D-002", "B"));
            // A lookup with no match returns one null element, not an empty array.
            Assert.Equal(new string[] { null }, Call("lookupTNR", User, "type_Document", "D-002", "A"));
        }

        [Fact]
        public void RelationshipsOfADocument()
        {
            // Each result is "relationship from to". With true, links are read outward from the
            // given objects, so the part 11|3 gives nothing because it is only the target end.
            Assert.Equal(new[] { "relationship_ST_DocPart 10|1 11|3" }, Call("getRelationships", User, new[] { "10|1" }, "DocPart", true));
            Assert.Empty(Call("getRelationships", User, new[] { "10|2" }, "DocPart", true));
            // Read from the part's side, the link is the reverse relationship.
            Assert.Equal(new[] { "relationship_ST_DocPart_Reverse 11|3 10|1" }, Call("getRelationships", User, new[] { "11|3" }, "DocPart", false));
            Assert.Empty(Call("getRelationships", User, new[] { "11|3" }, "DocPart", true));
        }

        [Fact]
        public void FilesAreListedAndRetrieved()
        {
            // Each entry is the file name followed by a second token. RetrieveFile returns a local
            // path, which the test reads; a name that climbs out with "../" is refused with an
            // ArgumentException reported as text.
            Assert.Equal(new[] { "d001.txt JalvoVan" }, Call("GetFiles", User, "10|1"));
            Assert.Empty(Call("GetFiles", User, "10|2"));
            Assert.Equal("the specification", File.ReadAllText(Call("RetrieveFile", User, "10|1", "d001.txt").Single()));
            Assert.StartsWith("! ArgumentException", Call("RetrieveFile", User, "10|1", "../d001.txt").Single());
        }

        [Fact]
        public void SuperUserSessionGoesOnAsTheMappedUser()
        {
            Call("Init");
            // SessionUser reports which user the host session runs as for the given name.
            Assert.Equal("designer", MatrixHost.Instance.SessionUser(User));
        }

        [Fact]
        public void UserMissingFromUserMappingIsRefused()
        {
            // A name absent from the user mapping is not thrown as an exception: it comes back as
            // an ApplicationException text that names the user.
            string refused = Call("query", "Ben Matrix", "type_Document", "*", "*", "*", "", false, 0).Single();
            Assert.StartsWith("! ApplicationException", refused);
            Assert.Contains("Ben Matrix", refused);
        }
        [Fact]
        public void FilesViewerStreamsTheFileNamedInTheHeaders()
        {
            Call("Init");
            int status;
            // Send takes a page, alternating header name/value pairs, an optional body and an out
            // HTTP status. Without the fileName header, the second call below answers 500.
            string body = MatrixHost.Instance.Send("FilesViewer.aspx", new[] { "user", User, "oid", "10|1", "fileName", "d001.txt" }, null, out status);
            Assert.Equal(200, status);
            Assert.Equal("the specification", body);
            MatrixHost.Instance.Send("FilesViewer.aspx", new[] { "user", User, "oid", "10|1" }, null, out status);
            Assert.Equal(500, status);
        }

        [Fact]
        public void MatrixServerCallsTheWebServiceBySoap()
        {
            // A format string whose {0} receives the body element. The SOAP calls use the encoding
            // style with xsi types and an empty quoted SOAPAction. Init with updateSchema false
            // still returns schema text, and lookupTNR by type, name and revision returns id 10|1.
            const string envelope = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\""
                + " soap:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><soap:Body>{0}</soap:Body></soap:Envelope>";
            string[] headers = { "Content-Type", "text/xml; charset=utf-8", "SOAPAction", "\"\"" };
            int status;
            string init = MatrixHost.Instance.Send("JalvoVanAdaplet.asmx", headers,
                string.Format(envelope, "<q1:init xmlns:q1=\"http://mxff\"><updateSchema xsi:type=\"xsd:boolean\">false</updateSchema></q1:init>"), out status);
            Assert.Equal(200, status);
            Assert.Contains("type_Document", init);
            string query = MatrixHost.Instance.Send("JalvoVanAdaplet.asmx", headers, string.Format(envelope, "<q1:lookupTNR xmlns:q1=\"http://mxff\">"
                + "<user xsi:type=\"xsd:string\">Designer Matrix</user><busType xsi:type=\"xsd:string\">type_Document</busType>"
                + "<name xsi:type=\"xsd:string\">D-001</name><rev xsi:type=\"xsd:string\">A</rev></q1:lookupTNR>"), out status);
            Assert.Equal(200, status);
            Assert.Contains("10|1", query);
        }
    }
}
