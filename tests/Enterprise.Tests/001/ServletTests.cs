/*
 * xUnit tests for the CSS, draw, tree, menu and two upload servlets, plus command paging, each run
 * through Web.Run on a new session. Folders serves both as the key-path tree model and as the
 * tree's context menu in TreeCommand. The open helper renders "/Tree" once so the command exists,
 * then takes it from the session manager for direct checks. Tree and menu requests name the tree
 * by its HTML name and nodes by encoded key paths, and TreeCommand's callbacks record the chosen
 * menu command and the uploaded file text for the assertions.
 */
using System.Linq;
using System.Text;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem;
using Xunit;

namespace Enterprise.Tests.Part001
{
    /// <summary>Folders: "root" holds "a" and "b"; "a" holds "a1".</summary>
    public class Folders : CATKeyPathTreeModel, CATMenuModel
    {
        public override string getRootKey(CATTree iTree) { return "root"; }
        public override CATTreeNodeInfo getNodeInfo(CATTree iTree, string[] iKeyPath, bool iExpanded)
        {
            // The last key of the path names the node: "root" has "a" and "b", "a" has "a1", every
            // other key is a leaf; iExpanded plays no part.
            string key = iKeyPath[iKeyPath.Length - 1];
            string[] children = key == "root" ? new[] { "a", "b" } : key == "a" ? new[] { "a1" } : new string[0];
            return new CATTreeNodeInfo("Folder " + key, null, children, children.Length > 0);
        }
        /// <summary>
        /// Only the top-level call (null command id) gets items, "open" and "delete"; any other id
        /// gets an empty enumeration.
        /// </summary>
        public java.util.Enumeration getItems(string iCommandID, object iContext) { java.util.Vector v = new java.util.Vector(); if (iCommandID == null) { v.addElement("open"); v.addElement("delete"); } return v.elements(); }
        /// <summary>
        /// Any id other than "open" is labelled "Delete".
        /// </summary>
        public string getItemLabel(string iCommandID, object iContext) { return iCommandID == "open" ? "Open" : "Delete"; }
        public string getItemIcon(string iCommandID, object iContext) { return null; }
        public bool isSubMenu(string iCommandID, object iContext) { return false; }
        public bool isCheckBox(string iCommandID, object iContext) { return false; }
        public bool isChecked(string iCommandID, object iContext) { return false; }
    }

    /// <summary>A command page showing a folder tree with a context menu, and an upload button.</summary>
    public class TreeCommand : CATFrame
    {
        public CATTree tree;
        public CATUploadForm upload;
        public string Command, Uploaded;

        public TreeCommand(CATDialog iParent, string iName) : base(iParent, iName)
        {
            tree = new CATTree(this, "tree");
            tree.setKeyPathMode(true);
            Folders folders = new Folders();
            tree.setKeyPathModel(folders);
            tree.setMenu(folders);
            // onMenu stores the chosen command id, which the menu test expects to be "delete".
            tree.addCallback(tree.getMenuNotification(), this, "onMenu", null);
            upload = new CATUploadForm(this, "upload");
            upload.setTitle("Send");
            upload.addCallback(upload.getUploadNotification(), this, "onUpload", null);
        }

        public virtual void onUpload(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            // Builds "filename:content", e.g. "notes.txt:hello upload".
            com.quavanex.catjsystem.CATIUploadSupport file = upload.getUploadedFile();
            java.io.InputStream input = file.getFileInputStream();
            StringBuilder text = new StringBuilder(file.getFileName() + ":");
            // Reads one byte at a time until read gives a negative value at end of stream; each
            // byte becomes one char, so a multi-byte character shows up as several chars.
            for (int c = input.read(); c >= 0; c = input.read())
                text.Append((char)c);
            Uploaded = text.ToString();
        }

        /// <summary>
        /// Keeps only the command id that the menu notification carries.
        /// </summary>
        public virtual void onMenu(CATDialog iDialog, CATNotification iNotification, object iData) { Command = ((CATMenuNotification)iNotification).getCommand(); }
    }

    public class ServletTests
    {
        /// <summary>
        /// Renders "/Tree" first, since that request creates the TreeCommand the out parameter
        /// returns.
        /// </summary>
        private static CATSession open(out TreeCommand page)
        {
            CATSession s = Web.Session(new[] { "001" }, new[] { "CATJdgCommand.Tree=Enterprise.Tests.Part001.TreeCommand" });
            Web.UseMetrics(s, "Font", "Tree.Font", "Button.Normal.Font", "Button.Highlight.Font");
            Web.Run(new CATHTMLServlet(), "html", s, "/Tree", new Req());
            page = (TreeCommand)((CATHTMLSessionManager)com.quavanex.catjdialog.CATSessionManager.getSessionManager(s)).getTopWindow(null).getRoot().getChildren().nextElement();
            return s;
        }

        [Fact]
        public void StyleSheetComesFromTheTheme()
        {
            // A null values array is taken as no environment entries.
            CATSession s = Web.Session(new[] { "001" }, null);
            Req css = Web.Run(new CATCSSServlet(), "css", s, "/Default", new Req());
            Assert.Equal("text/css", css.ContentType);
            Assert.Contains("#c0d8f0", css.Text);
        }

        [Fact]
        public void StyleSheetWithNoPathIsTheSessionsTheme()
        {
            CATSession s = Web.Session(new[] { "001" }, null);
            // With no path, the session's own theme is used, and its stylesheet refers to
            // "Theme_Default/".
            Req css = Web.Run(new CATCSSServlet(), "css", s, null, new Req());
            Assert.Contains("Theme_Default/", css.Text);
        }

        [Fact]
        public void DrawServletPaintsTheRegisteredButtonImage()
        {
            CATSession s = Web.Session(new[] { "001" }, null);
            // The get for "Button" comes before the request for SIButton; the name "Nothing" below
            // gets no image and a 404.
            CATSimpleImageGenerator.get("Button");
            Req image = Web.Run(new CATDrawServlet(), "draw", s, "/Default/SIButton", new Req("w", "30", "h", "16", "a0", "Normal", "a1", ""));
            Assert.Equal("image/png", image.ContentType);
            // The first four bytes of the PNG file signature.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, image.Out.ToArray().Take(4));

            Req unknown = Web.Run(new CATDrawServlet(), "draw", s, "/Default/Nothing", new Req("w", "30", "h", "16"));
            Assert.Equal(404, unknown.Error);
        }

        [Fact]
        public void TreeServletExpandsANodeAndMenuServletRunsACommand()
        {
            TreeCommand page;
            CATSession s = open(out page);
            string tree = CATHTMLSessionManager.getHTMLName(page.tree);

            // Expanding node root/a must mark that key path expanded and send back the label of
            // its child, "Folder a1".
            Req expand = Web.Run(new CATTreeServlet(), "tree", s, null, new Req("JdgFrame", "top", "Root", tree, "Action", "Expand", "Node", CATHTMLUtilities.encodeIDPath(new[] { "root", "a" })));
            Assert.True(page.tree.isKeyPathExpanded(new[] { "root", "a" }));
            Assert.Contains("Folder a1", expand.Text);

            // Without a Command parameter the menu servlet raises the popup listing the items; the
            // next call adds Command "delete", which reaches onMenu.
            Req menu = Web.Run(new CATMenuServlet(), "htmlmenu", s, null, new Req("JdgFrame", "top", "Widget", tree, "ItemID", CATHTMLUtilities.encodeIDPath(new[] { "root", "b" })));
            Assert.Contains("raisePopUp", menu.Text);
            Assert.Contains("Delete", menu.Text);
            Web.Run(new CATMenuServlet(), "htmlmenu", s, null, new Req("JdgFrame", "top", "Widget", tree, "ItemID", CATHTMLUtilities.encodeIDPath(new[] { "root", "b" }), "Command", "delete"));
            Assert.Equal("delete", page.Command);
        }

        [Fact]
        public void PagesGoingBackToAnEarlierCommandStillRender()
        {
            CATSession s = Web.Session(new[] { "001" }, new[] { "CATJdgCommand.Tree=Enterprise.Tests.Part001.TreeCommand", "CATJdgCommand.Form=Enterprise.Tests.Part001.FormCommand" });
            Web.UseMetrics(s, "Font", "Tree.Font", "Button.Normal.Font", "Button.Highlight.Font", "Table.0.Font", "Table.Header.Font");
            // Visits Form and then Tree, so the last request goes back to a command that was left
            // earlier.
            foreach (string command in new[] { "/Form", "/Tree" })
                Web.Run(new CATHTMLServlet(), "html", s, command, new Req());
            Assert.Contains("Bolt P-2", Web.Run(new CATHTMLServlet(), "html", s, "/Form", new Req()).Text);
        }

        [Fact]
        public void WidgetTextsTheCatalogLacksTakeTheirDefaults()
        {
            CATSession s = Web.Session(new[] { "001" }, new[] { "CATJdgCommand.Tree=Enterprise.Tests.Part001.TreeCommand" });
            Web.UseMetrics(s, "Font", "Tree.Font", "Button.Normal.Font", "Button.Highlight.Font");
            // The page must still hold this text when the catalog does not supply it.
            Assert.Contains("Bad Extension", Web.Run(new CATHTMLServlet(), "html", s, "/Tree", new Req()).Text);
        }

        [Fact]
        public void UploadedFileReachesTheUploadButton()
        {
            TreeCommand page;
            CATSession s = open(out page);
            // The upload id, with every '/' turned into '_', is the last segment of the upload
            // path.
            string id = page.upload.getID().Replace('/', '_');
            // Two parts under boundary XyZ: FromURL gives the redirect target, and the file part
            // carries the name and the content; the CRLF before each boundary belongs to the
            // delimiter, so the content is just "hello upload".
            string body = "--XyZ\r\nContent-Disposition: form-data; name=\"FromURL\"\r\n\r\n/html.catservlet/Tree\r\n"
                + "--XyZ\r\nContent-Disposition: form-data; name=\"file\"; filename=\"notes.txt\"\r\nContent-Type: text/plain\r\n\r\nhello upload\r\n--XyZ--\r\n";
            Req post = new Req();
            post.Method = "POST";
            post.Headers.put("Content-Type", "multipart/form-data; boundary=XyZ");
            post.In = Encoding.ASCII.GetBytes(body);
            Web.Run(new CATMultiPartUploadServlet(), "upload2", s, "/uploader/" + id, post);
            Assert.Equal("notes.txt:hello upload", page.Uploaded);
            // The multipart servlet redirects to FromURL as given; the HTML upload servlet below
            // is only checked to end with it.
            Assert.Equal("/html.catservlet/Tree", post.Redirect);

            Req html = new Req();
            html.Method = "POST";
            html.Headers.put("Content-Type", "multipart/form-data; boundary=XyZ");
            // A different file name shows that the second upload reached the button, not the value
            // left by the first.
            html.In = Encoding.ASCII.GetBytes(body.Replace("notes.txt", "plan.txt"));
            Web.Run(new CATHTMLUploadServlet(), "uploadhtml", s, "/ID/top/JdgFrame/top/uploader/" + id, html);
            Assert.Equal("plan.txt:hello upload", page.Uploaded);
            Assert.EndsWith("/html.catservlet/Tree", html.Redirect);
        }
    }
}
