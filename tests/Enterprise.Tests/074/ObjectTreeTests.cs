/*
 * Renders an ObjectTree and a ProfileCard on a bare Page with a VCManager and drives the tree's
 * ASP.NET client callback directly. Raising the callback for a document node fires NodeClick,
 * which binds the card, and the callback result carries the card's HTML. The tree gets its data
 * source and node display lazily through its DataSourceNeeded and NodesDisplayNeeded events.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Web.UI;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.VC.Data.Controls;
using JalvoVan.Std.VC.Data.Object;
using JalvoVan.Std.VC.UI.Controls;
using JalvoVan.Std.VC.Web.UI.WebControls;
using Enterprise.Tests.Part139;
using Xunit;

namespace Enterprise.Tests.Part074
{
    public class ObjectTreeTests
    {
        [Fact]
        public void ClickedNodeIsShownInTheProfileCardByCallback()
        {
            VcPlm plm = new VcPlm();
            ISmObject document;
            plm.AddDocument("Spec", 12, out document);
            ISmMultiObjects roots = plm.Session.ObjectStore.NewMultiObjects();
            roots.AddObject("10", plm.Folder);

            Page page = new Page();
            VCManager manager = new VCManager();
            ObjectTree tree = new ObjectTree { ID = "tree", AjaxMode = AjaxModeEnum.Ajax, SelectionMode = SelectionModeEnum.SingleSelection };
            ProfileCard card = new ProfileCard { ID = "card" };
            page.Controls.Add(manager);
            page.Controls.Add(tree);
            page.Controls.Add(card);
            manager.RegisterCallback(tree, card);
            tree.DataSourceNeeded += (s, e) => tree.DataSource = new ObjectTreeDataSourceFactory().CreateDataSource(roots, new HierarchicalViewFactory().CreateView("1"));
            tree.NodesDisplayNeeded += (s, e) =>
            {
                ClassAttributesCollection attributes = new ClassAttributesCollection();
                attributes.Add(plm.Session.MetaInfo.SmClass(20).Attributes.ItemByName("NAME"));
                tree.NodesDisplay = new ObjectTreeNodesDisplayFactory().CreateCustomAttributes(attributes);
            };
            tree.NodeClick += (s, e) => { card.DataSource = new ProfileCardDataSourceFactory().CreateViewDataSource(e.SmObject); card.DataBind(); };

            // The node id is the path of classId.objectId segments from the root, joined by /. Its
            // first segment uses 10, the key the folder was added under in roots.
            string nodeId = "10." + plm.Folder.ObjectId + "/20." + document.ObjectId;
            ((ICallbackEventHandler)tree).RaiseCallbackEvent(nodeId);
            // ICallbackEventHandler works in two steps: RaiseCallbackEvent takes the argument,
            // then GetCallbackResult returns the response.
            string result = ((ICallbackEventHandler)tree).GetCallbackResult();
            Assert.StartsWith("card\u0001<div id=\"card\">", result);
            Assert.Contains("value=\"Spec\"", result);

            StringWriter html = new StringWriter();
            tree.RenderControl(new HtmlTextWriter(html));
            // Whitespace between tags is removed so the checks don't depend on the renderer's
            // indentation.
            string rendered = Regex.Replace(html.ToString(), @">\s+<", "><");
            Assert.Contains("<li id=\"tree_" + nodeId + "\" class=\"selected\">", rendered);
            Assert.Contains("WebForm_DoCallback(&#39;tree&#39;,&#39;" + nodeId + "&#39;,VCManager_Update", rendered);
            Assert.Contains(">Spec</a>", rendered);
        }
    }
}
