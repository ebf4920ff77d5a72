/*
 * Checks ObjectGrid bound to a paged query source. PlmObjects.Open logs a user in on a new
 * database, then defines the classes the grid reads. These are folder class 10, document class 20
 * (external name Drawing, icon doc.gif, STATE referencing class 40), link class 30 from 10 to 20,
 * and state class 40 with one Released state. Open also registers a session utility service. Each
 * test inserts folders, documents and links, then queries them through three roles. It binds and
 * renders the grid, checks the HTML, and logs out in finally.
 */
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.UI;
using Enterprise.Tests.Part134;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Foundation.Data.DataSource;
using JalvoVan.Std.Foundation.Data.DisplayAttributes;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.SessionManagement.Authentication.Modules;
using JalvoVan.Std.SessionManagement.Connection.Providers;
using Xunit;

namespace Enterprise.Tests.Part142
{
    /// <summary>A user's PLM session with folders holding documents, as the web pages find it.</summary>
    internal static class PlmObjects
    {
        internal static SmSessionClass Open(string user)
        {
            HttpContext.Current = null;
            string replica = SessionRuntimeTests.AddDatabase(user, "pw");
            string usid = JalvoVanRuntime.GetInstance().CreateUserSession("jalvovan", new AuthenticationHelper().CreateJalvoVanAuthenticationData(replica, user, "pw"));
            UserInfo.GetInstance().SessionInfo = new SessionInfo(usid, replica);
            // The grid reads through the session SessionUtility exposes for this login, so classes
            // defined on it are the ones the pages see.
            SmSessionClass session = (SmSessionClass)SessionUtility.SmSession;
            SmMetaInfoClass meta = session.MetaInfoObject;
            meta.DefineClass(10, "Folder", "TN_FOLDER", ClassTypeEnum.SM_CLASS_NORMAL).AddAttribute("NAME", SmDataTypesEnum.SM_DT_STRING, 40);
            SmClassClass document = meta.DefineClass(20, "Document", "TN_DOCUMENT", ClassTypeEnum.SM_CLASS_NORMAL);
            document.ExternalName = "Drawing";
            document.ThumbnailIconUrl = "doc.gif";
            document.AddAttribute("CLASS_ID", SmDataTypesEnum.smTypeInteger, 2);
            document.AddAttribute("NAME", SmDataTypesEnum.SM_DT_STRING, 40);
            document.AddAttribute("STATE", SmDataTypesEnum.smTypeInteger, 2).ReferencedClassId = 40;
            SmClassClass link = meta.DefineClass(30, "Contains", "TN_CONTAINS", ClassTypeEnum.SM_CLASS_NORMAL);
            link.FromClassId = 10; link.ToClassId = 20;
            SmClassClass state = meta.DefineClass(40, "States", "TN_STATES", ClassTypeEnum.SM_CLASS_NORMAL);
            state.AddAttribute("DESCRIPTION", SmDataTypesEnum.SM_DT_STRING, 40);
            state.AddAttribute("TDM_IMAGE", SmDataTypesEnum.SM_DT_STRING, 40);
            // The inserted state's id is used to reread it as an object. It is then listed as the
            // only state of class 20, and the first test looks it up again through
            // get_StatesForClass(20).
            meta.ClassStates[20] = new List<ISmObject> { session.ObjectStore.RetrieveObject((short)40, Insert(session, 40, "DESCRIPTION", "Released", "TDM_IMAGE", "released.gif")) };
            SmSessionUtilClass util = new SmSessionUtilClass();
            util.Init(session);
            // The utility is bound to this session by Init and then registered under the service
            // name the web code looks up.
            session.Services["SmUtil.SmSessionUtil"] = util;
            return session;
        }

        /// <summary>
        /// Unlike the other helpers, this one returns the new object's id rather than the object.
        /// </summary>
        internal static int Insert(SmSessionClass session, short classId, params object[] values)
        {
            ISmObject o = session.ObjectStore.NewObject(classId);
            for (int i = 0; i < values.Length; i += 2)
                o.set_Value((string)values[i], values[i + 1]);
            o.InsertEx(null);
            return o.ObjectId;
        }
    }

    public class ObjectGridTests
    {
        [Fact]
        public void TheGridShowsAPageOfObjectsWithTheirIconsAndLinks()
        {
            SmSessionClass session = PlmObjects.Open("olga");
            try
            {
                int folder = PlmObjects.Insert(session, 10, "NAME", "F1");
                int released = session.MetaInfoObject.get_StatesForClass(20)[0].ObjectId;
                int[] documents = new int[3];
                string[] names = { "Gear", "Axle", "Bolt" };
                for (int i = 0; i < 3; i++)
                {
                    documents[i] = PlmObjects.Insert(session, 20, "NAME", names[i], "STATE", released);
                    PlmObjects.Insert(session, 30, "CLASS_ID1", 10, "OBJECT_ID1", folder, "CLASS_ID2", 20, "OBJECT_ID2", documents[i]);
                }
                ISmQuery query = session.ObjectStore.NewQuery();
                // The roles F, L and S join folder to link to document. The source shows only the
                // Document class.
                query.QueryDefinition.Roles.Add(10, "F");
                query.QueryDefinition.Roles.Add(30, "L");
                query.QueryDefinition.Roles.Add(20, "S");
                PagedDataSource source = new PagedDataSource(query, new[] { "Document" });
                // Sorting by NAME gives Axle, Bolt, Gear. With a page size of 2, the first page
                // holds Axle and Bolt, so Gear must not appear.
                source.SortAttributes.Add("NAME", JalvoVan.Std.Foundation.Data.SortDirectionEnum.Ascending);

                JalvoVan.Std.Web.UI.WebControls.ObjectGrid.ObjectGrid grid = new JalvoVan.Std.Web.UI.WebControls.ObjectGrid.ObjectGrid();
                grid.DataSource = source;
                grid.DisplayAttributesMode = DisplayAttributesMode.Custom;
                grid.CustomDisplayAttributes["Document"] = new[] { "CLASS_ID", "STATE", "NAME" };
                // (ClassId) and (ObjectId) are filled in per row, and the rendered '&' appears as
                // &amp;.
                grid.NavigateUrl = "Object.aspx?c=(ClassId)&o=(ObjectId)";
                grid.AllowPaging = true;
                grid.PageSize = 2;
                grid.DataBind();
                StringWriter text = new StringWriter();
                grid.RenderControl(new HtmlTextWriter(text));
                string html = text.ToString();

                // The first page: Axle and Bolt, each linked to its object, with the class and state icons and their tool tips.
                Assert.Contains(">Axle</a>", html);
                Assert.Contains(">Bolt</a>", html);
                Assert.DoesNotContain("Gear", html);
                Assert.Contains("href=\"Object.aspx?c=20&amp;o=" + documents[1] + "\"", html);
                // The class icon comes from ThumbnailIconUrl with ExternalName as its tool tip.
                // Because STATE references class 40, the state icon comes from TDM_IMAGE with
                // DESCRIPTION as its tool tip.
                Assert.Contains("src=\"doc.gif\" alt=\"Drawing\"", html);
                Assert.Contains("src=\"released.gif\" alt=\"Released\"", html);
                // The item id starts with the document's class and object id joined by '|'. A '^'
                // then leads into the link's class 30 part, whose object id is left unchecked.
                Assert.Contains("WebGridItemID=\"20|" + documents[2] + "^30|", html);
            }
            finally
            {
                SessionUtility.Logout();
            }
        }

        [Fact]
        public void AGridOfTwoClassesBindsWithSharedIconsAndOneDescriptionColumn()
        {
            SmSessionClass session = PlmObjects.Open("olaf");
            try
            {
                int document = PlmObjects.Insert(session, 20, "NAME", "Gear");
                PlmObjects.Insert(session, 30, "CLASS_ID1", 10, "OBJECT_ID1", PlmObjects.Insert(session, 10, "NAME", "F1"), "CLASS_ID2", 20, "OBJECT_ID2", document);
                ISmQuery query = session.ObjectStore.NewQuery();
                query.QueryDefinition.Roles.Add(10, "F");
                query.QueryDefinition.Roles.Add(30, "L");
                query.QueryDefinition.Roles.Add(20, "S");

                JalvoVan.Std.Web.UI.WebControls.ObjectGrid.ObjectGrid grid = new JalvoVan.Std.Web.UI.WebControls.ObjectGrid.ObjectGrid();
                // With two displayed classes, the test expects a single DESCRIPTION header. The
                // document's link and icon still render as on a one-class grid.
                grid.DataSource = new PagedDataSource(query, new[] { "Document", "Folder" });
                grid.DisplayAttributesMode = DisplayAttributesMode.Custom;
                grid.CustomDisplayAttributes["Document"] = new[] { "CLASS_ID", "NAME" };
                grid.CustomDisplayAttributes["Folder"] = new[] { "NAME" };
                grid.NavigateUrl = "Object.aspx?c=(ClassId)&o=(ObjectId)";
                // Paging is off here, so the one document is bound without a page limit.
                grid.DataBind();
                StringWriter text = new StringWriter();
                grid.RenderControl(new HtmlTextWriter(text));
                string html = text.ToString();

                Assert.Contains(">DESCRIPTION<", html);
                Assert.Contains("href=\"Object.aspx?c=20&amp;o=" + document + "\"", html);
                Assert.Contains("src=\"doc.gif\" alt=\"Drawing\"", html);
            }
            finally
            {
                SessionUtility.Logout();
            }
        }
    }
}
