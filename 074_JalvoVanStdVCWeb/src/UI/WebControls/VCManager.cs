using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.UI;

namespace JalvoVan.Std.VC.Web.UI.WebControls
{
    public enum AjaxModeEnum { None, Ajax }

    public enum LoadingPanelPositionModeEnum { CenterPage, CenterCallback }

    /// <summary>
    /// The page's VC callbacks: a control in Ajax mode calls back to the server instead of posting
    /// back; the controls registered for it are then rendered again and replaced in the page by
    /// client id ("id" + '\u0001' + html, one pair a control, joined by '\u0002').
    /// </summary>
    public class VCManager : Control
    {
        internal const string ClientUpdateFunction = "VCManager_Update";
        private readonly Dictionary<Control, List<Control>> m_targets = new Dictionary<Control, List<Control>>();

        public LoadingPanelPositionModeEnum LoadingPanelPositionMode { get; set; }

        public void RegisterCallback(Control source, Control target)
        {
            List<Control> targets;
            if (!m_targets.TryGetValue(source, out targets))
            {
                m_targets[source] = targets = new List<Control>();
            }
            targets.Add(target);
        }

        /// <summary>The page's manager, for a control that calls back.</summary>
        internal static VCManager Find(Control control)
        {
            return Search(control.Page);
        }

        private static VCManager Search(Control control)
        {
            if (control is VCManager)
            {
                return (VCManager)control;
            }
            foreach (Control child in control.Controls)
            {
                VCManager manager = Search(child);
                if (manager != null)
                {
                    return manager;
                }
            }
            return null;
        }

        /// <summary>The new html of the controls registered for the source.</summary>
        internal string RenderTargets(Control source)
        {
            List<Control> targets;
            StringBuilder result = new StringBuilder();
            if (m_targets.TryGetValue(source, out targets))
            {
                foreach (Control target in targets)
                {
                    StringWriter html = new StringWriter();
                    target.RenderControl(new HtmlTextWriter(html));
                    result.Append(result.Length == 0 ? "" : "\u0002").Append(target.ClientID).Append('\u0001').Append(html);
                }
            }
            return result.ToString();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Page.ClientScript.RegisterClientScriptBlock(typeof(VCManager), ClientUpdateFunction,
                "function " + ClientUpdateFunction + "(result) { var parts = result.split('\\u0002'); for (var i = 0; i < parts.length; i++) {" +
                " var p = parts[i].split('\\u0001'); var e = document.getElementById(p[0]); if (e) e.outerHTML = p[1]; } }", true);
        }
    }
}
