/*
 * Renders a menu data source as HTML. DataBind fetches the item tree, asking through
 * DataSourceNeeded when no source is set and announcing the items through MenuItemsCreated.
 * Rendering then walks that bound tree. Menu nests each item's children in an inner list under its
 * li. Toolbar, reusing the bound items and the shared item markup, lays every command below the
 * top-level bars out flat in one div. Before DataBind, both render an empty container.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.VC.Data.Controls;
using JalvoVan.Std.VC.UI.Controls;

namespace JalvoVan.Std.VC.Web.UI.WebControls
{
    /// <summary>
    /// The menu bars of a view from its menu data source, as nested lists: a command calls the
    /// client function ClientMenuItemClick with its name; a disabled command has no call.
    /// </summary>
    public class Menu : WebControl, IWebControl
    {
        /// <summary>
        /// Null until DataBind; RenderContents writes nothing while it is null.
        /// </summary>
        private IMenuItemCollection m_items;

        public Menu() : base(HtmlTextWriterTag.Ul) { }

        public IMenuDataSource DataSource { get; set; }
        public string ClientMenuItemClick { get; set; }
        public event DataSourceNeededEventHandler DataSourceNeeded;
        public event MenuItemsCreatedEventHandler MenuItemsCreated;

        protected IMenuItemCollection Items { get { return m_items; } }

        /// <summary>Asks for the data source when none is set, then takes its menus.</summary>
        public override void DataBind()
        {
            if (DataSource == null && DataSourceNeeded != null)
            {
                DataSourceNeeded(this, EventArgs.Empty);
            }
            // A handler of DataSourceNeeded may set DataSource; if it is still missing afterwards,
            // binding fails here.
            if (DataSource == null)
            {
                throw new InvalidOperationException("DataSource must be set before binding.");
            }
            m_items = DataSource.GetData();
            if (MenuItemsCreated != null)
            {
                MenuItemsCreated(this, new MenuItemsCreatedEventArgs(m_items));
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (m_items != null)
            {
                RenderItems(writer, m_items);
            }
        }

        private void RenderItems(HtmlTextWriter writer, IMenuItemCollection items)
        {
            foreach (IMenuItem item in items)
            {
                // Each item gets an li; an item with children gets a nested ul inside that li,
                // built recursively to any depth.
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                RenderItem(writer, item, ClientMenuItemClick);
                if (item.Children.Count > 0)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Ul);
                    RenderItems(writer, item.Children);
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
        }

        /// <summary>One item: a link calling the client function for an enabled command, else its text.</summary>
        internal static void RenderItem(HtmlTextWriter writer, IMenuItem item, string clientClick)
        {
            // Attributes added before RenderBeginTag go onto the next tag opened, here the a tag.
            if (!string.IsNullOrEmpty(item.Hint))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Title, item.Hint);
            }
            // A disabled item gets no href or onclick. An enabled item that is not a command, or
            // has no client function, renders as a bare a tag.
            if (!item.Enabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "disabled");
            }
            else if (item.IsCommand && !string.IsNullOrEmpty(clientClick))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
                // Single quotes in the name are escaped for the script string: the name it's gives
                // ClientMenuItemClick('it\'s'); return false;, and return false keeps the # link
                // from navigating.
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, clientClick + "('" + item.Name.Replace("'", "\\'") + "'); return false;");
            }
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            if (!string.IsNullOrEmpty(item.ImageUrl))
            {
                // The image goes inside the link before the text, using the item text as its alt
                // text.
                writer.AddAttribute(HtmlTextWriterAttribute.Src, item.ImageUrl);
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, item.Text);
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }
            writer.WriteEncodedText(item.Text);
            writer.RenderEndTag();
        }
    }

    /// <summary>The commands of the data source's menu bars in one row of buttons; a click calls ClientToolbarClick.</summary>
    public class Toolbar : Menu, IRawToolbar
    {
        public string ClientToolbarClick { get; set; }

        /// <summary>
        /// Overriding TagKey replaces the ul given to Menu's constructor, so the toolbar renders as
        /// a div.
        /// </summary>
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (Items != null)
            {
                // The top-level items are menu bars; only their descendants are rendered.
                foreach (IMenuItem menu in Items)
                {
                    RenderCommands(writer, menu.Children);
                }
            }
        }

        private void RenderCommands(HtmlTextWriter writer, IMenuItemCollection items)
        {
            foreach (IMenuItem item in items)
            {
                // A non-command item is not drawn itself; it contributes only the commands found
                // below it, and one with no children contributes nothing.
                if (item.IsCommand)
                {
                    RenderItem(writer, item, ClientToolbarClick);
                }
                else
                {
                    RenderCommands(writer, item.Children);
                }
            }
        }
    }
}
