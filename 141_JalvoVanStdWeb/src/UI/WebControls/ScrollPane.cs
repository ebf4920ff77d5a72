/*
 * Wraps this control's rendered contents in a div with automatic overflow scrolling, or in a Layer
 * tag when the request's browser lacks div support; the wrapper carries this control's client ID,
 * base attributes and style.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.Web.UI.WebControls
{
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public class ScrollPane : WebControl, INamingContainer
    {
        protected override void Render(HtmlTextWriter writer)
        {
            WebControl element;
            // A null Context falls back to the div, so rendering without a request still works.
            if (Context == null || BrowserUtility.IsDivSupported(Context.Request.Browser))
            {
                element = new Div();
            }
            else
            {
                element = new Layer();
            }

            element.ID = ClientID;
            // can't use CopyFrom because we don't want to mess with what the ScrollPane sets
            // on DataGridTable, e.g. BackColor
            element.CopyBaseAttributes(this);
            element.ApplyStyle(ControlStyle);
            element.RenderBeginTag(writer);
            // The children render through this control rather than the wrapper, so the wrapper
            // adds only its begin and end tags around them.
            RenderContents(writer);
            element.RenderEndTag(writer);
        }

        private class Div : WebControl, INamingContainer
        {            
            public Div() : base(HtmlTextWriterTag.Div) {}
            protected override void AddAttributesToRender(HtmlTextWriter writer)
            {
                // This overflow style is what makes the div scroll; the Layer variant adds no such
                // attribute.
                writer.AddStyleAttribute("overflow", "auto");
                base.AddAttributesToRender(writer);
            }
        }
       
        private class Layer : WebControl, INamingContainer
        {
            public Layer() : base("Layer") {}
        }
    }
}
