// Replacement for the commercial Telerik.Web.UI splitter controls (RadSplitter, RadPane, RadSplitBar),
// used by part 110's pages: System.Web.UI web controls that lay the panes out as one table row
// (vertical split bars) or column (horizontal ones) with a bar cell between panes.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    [ParseChildren(false), PersistChildren(true)]
    public class RadSplitter : WebControl
    {
        public RadSplitter() : base(HtmlTextWriterTag.Table) { }
        /// <summary>Vertical: the split bars stand upright and the panes sit side by side.</summary>
        public Orientation Orientation { get; set; } = Orientation.Vertical;

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            bool sideBySide = Orientation == Orientation.Vertical;
            if (sideBySide) writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (Control child in Controls)
            {
                if (!(child is RadPane) && !(child is RadSplitBar)) continue;
                if (!sideBySide) writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                var item = (WebControl)child;
                if (!item.Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, item.Width.ToString());
                if (!item.Height.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, item.Height.ToString());
                writer.AddStyleAttribute(HtmlTextWriterStyle.VerticalAlign, "top");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                child.RenderControl(writer);
                writer.RenderEndTag();
                if (!sideBySide) writer.RenderEndTag();
            }
            if (sideBySide) writer.RenderEndTag();
        }
    }

    /// <summary>One pane of a splitter: a scrolling block holding its child controls.</summary>
    [ParseChildren(false), PersistChildren(true)]
    public class RadPane : WebControl
    {
        public RadPane() : base(HtmlTextWriterTag.Div) { }
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "auto");
            base.AddAttributesToRender(writer);
        }
    }

    public class RadSplitBar : WebControl
    {
        public RadSplitBar() : base(HtmlTextWriterTag.Div) { Width = Unit.Pixel(4); }
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "#c0c0c0");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
            base.AddAttributesToRender(writer);
        }
    }
}
