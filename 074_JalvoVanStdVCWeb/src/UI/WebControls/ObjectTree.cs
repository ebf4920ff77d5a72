/*
 * Renders a tree data source as nested lists and handles node clicks on the server. EnsureData
 * obtains the data source and display through events before either rendering or a click. Rendering
 * happens in OnPreRender, into a string that RenderContents later writes, so NodeCreated handlers
 * run before the page renders. A click arrives as a postback or a callback whose argument is the
 * node's slash-separated path; the path is loaded step by step, the selection stored in ViewState
 * is updated, and NodeClick is raised. For a callback, the manager's rendered targets become the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.VC.Data.Controls;
using JalvoVan.Std.VC.UI.Controls;

namespace JalvoVan.Std.VC.Web.UI.WebControls
{
    /// <summary>
    /// The objects of a tree data source as nested lists: the roots open, a selected node open.
    /// Clicking a node calls ClientOnClick (if set) and, back on the server, selects the node (as the
    /// selection mode allows) and
    /// raises NodeClick with its object: by postback, or in Ajax mode by callback, after which the
    /// page's VCManager renders the controls registered for the tree again.
    /// </summary>
    public class ObjectTree : WebControl, IWebControl, IPostBackEventHandler, ICallbackEventHandler
    {
        /// <summary>
        /// Set by RaiseCallbackEvent and returned by GetCallbackResult, which ASP.NET calls after
        /// it.
        /// </summary>
        private string m_callbackResult;

        public ObjectTree() : base(HtmlTextWriterTag.Ul) { }

        public IObjectTreeDataSource DataSource { get; set; }
        public IObjectTreeNodesDisplay NodesDisplay { get; set; }
        public SelectionModeEnum SelectionMode { get; set; }
        public AjaxModeEnum AjaxMode { get; set; }
        public string ClientOnClick { get; set; }

        public event DataSourceNeededEventHandler DataSourceNeeded;
        public event DisplayDataNeededEventHandler NodesDisplayNeeded;
        public event ObjectClickEventHandler NodeClick;
        public event NodeCreatedEventHandler NodeCreated;

        /// <summary>
        /// Kept in ViewState so the selected node IDs survive postbacks; the list is created and
        /// stored on first use.
        /// </summary>
        private List<string> Selection
        {
            get
            {
                List<string> selection = ViewState["Selection"] as List<string>;
                if (selection == null)
                {
                    ViewState["Selection"] = selection = new List<string>();
                }
                return selection;
            }
        }

        /// <summary>
        /// Returns false when no data source can be had, in which case nothing renders and clicks
        /// are ignored. The display, if any, is given the source's data info on every call.
        /// </summary>
        private bool EnsureData()
        {
            if (DataSource == null && DataSourceNeeded != null)
            {
                DataSourceNeeded(this, EventArgs.Empty);
            }
            if (DataSource == null)
            {
                return false;
            }
            if (NodesDisplay == null && NodesDisplayNeeded != null)
            {
                NodesDisplayNeeded(this, EventArgs.Empty);
            }
            if (NodesDisplay != null)
            {
                NodesDisplay.ObjectTreeDataInfo = DataSource.ObjectTreeDataInfo;
            }
            return true;
        }

        /// <summary>Selects the node (alone, in single select) and raises NodeClick with its object and link.</summary>
        public void RaisePostBackEvent(string nodeId)
        {
            if (!EnsureData())
            {
                return;
            }
            DataSource.GetRootNodes();
            // Example: "a/b/c" loads the roots, then the children of "a" and of "a/b", so the node
            // exists in the source before GetNode looks it up.
            string[] steps = nodeId.Split('/');
            for (int i = 1; i < steps.Length; i++)
            {
                DataSource.GetChildNodes(string.Join("/", steps, 0, i));
            }
            // GetNode is reached through the concrete ObjectTreeDataSource, so the source must be
            // one here.
            ObjectTreeNode node = ((ObjectTreeDataSource)DataSource).GetNode(nodeId);
            // Single selection clears first, so only the clicked node stays selected. NoSelection
            // adds nothing, and a multiple selection adds the node if it is absent.
            if (SelectionMode == SelectionModeEnum.SingleSelection)
            {
                Selection.Clear();
            }
            if (SelectionMode != SelectionModeEnum.NoSelection && !Selection.Contains(nodeId))
            {
                Selection.Add(nodeId);
            }
            // NodeClick is raised whatever the selection mode.
            if (NodeClick != null)
            {
                NodeClick(this, new ObjectDataEventArgs(node.Object, node.LinkObject));
            }
        }

        public void RaiseCallbackEvent(string eventArgument)
        {
            RaisePostBackEvent(eventArgument);
            VCManager manager = VCManager.Find(this);
            // The result is the markup the manager renders for the tree's registered targets, or
            // an empty string when no manager is found.
            m_callbackResult = manager == null ? string.Empty : manager.RenderTargets(this);
        }

        public string GetCallbackResult() { return m_callbackResult; }

        /// <summary>
        /// The nodes are made (NodeCreated raised) before the page renders, so that the page renders what its handlers
        /// gathered from them; rendering writes them out.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // The nodes are rendered here into a string; this is what raises NodeCreated before
            // the page renders.
            System.IO.StringWriter contents = new System.IO.StringWriter();
            RenderNodes(new HtmlTextWriter(contents));
            m_contents = contents.ToString();
        }

        private string m_contents;

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Uses the output from OnPreRender, so NodeCreated fires once per request. It falls
            // back to rendering now if PreRender did not run.
            if (m_contents != null)
            {
                writer.Write(m_contents);
            }
            else
            {
                RenderNodes(writer);
            }
        }

        private void RenderNodes(HtmlTextWriter writer)
        {
            if (EnsureData())
            {
                // Roots are rendered with open true, so their children always show.
                RenderNodes(writer, DataSource.GetRootNodes(), true);
            }
        }

        private void RenderNodes(HtmlTextWriter writer, System.Collections.IEnumerable nodes, bool open)
        {
            foreach (ObjectTreeNode node in nodes)
            {
                // Selected is set before NodeCreated, so handlers see the current selection.
                node.Selected = Selection.Contains(node.Id);
                if (NodeCreated != null)
                {
                    NodeCreated(this, new ObjectTreeNodeEventArgs(node));
                }
                // The ID is quoted so that it is a string literal in the generated script.
                string argument = "'" + node.Id + "'";
                // Example with ClientOnClick "show", node "a/b" and no Ajax: show('a/b'); followed
                // by the postback call with a/b, then return false;. Without a Page, only the
                // client call and return false; remain.
                string click = (string.IsNullOrEmpty(ClientOnClick) ? "" : ClientOnClick + "(" + argument + ");") +
                    (AjaxMode == AjaxModeEnum.Ajax && Page != null
                        ? Page.ClientScript.GetCallbackEventReference(this, argument, VCManager.ClientUpdateFunction, null) + ";"
                        : Page != null ? Page.ClientScript.GetPostBackEventReference(this, node.Id) + ";" : "") + " return false;";
                // The ID and the selected class go on the li, and the checkbox, when shown, comes
                // before the link.
                writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_" + node.Id);
                if (node.Selected)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "selected");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                if (node.Checkable)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                    if (node.Checked)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                    }
                    writer.RenderBeginTag(HtmlTextWriterTag.Input);
                    writer.RenderEndTag();
                }
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, click);
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                // The label comes from the display when one is set; otherwise it is the object's
                // primary attributes joined by " - ".
                writer.WriteEncodedText(NodesDisplay == null ? node.Object.PrimaryAttributesAsString(" - ") : NodesDisplay.GetDisplayNodeInfo(node.Id).LabelInfo.Text);
                writer.RenderEndTag();
                // Below the roots, a node's children are rendered only when it is selected.
                // Example: roots A and B show their children A1 and B1, and A1's children appear
                // only if A1 is selected.
                if (open || node.Selected)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Ul);
                    RenderNodes(writer, DataSource.GetChildNodes(node.Id), false);
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
        }
    }
}
