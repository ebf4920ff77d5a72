/*
 * Supplies a design-time control for a ChangePassword component. CreateChildControls returns the
 * component cast to ChangePassword; if that fails, it returns a LiteralControl showing the
 * exception text instead. OnRender is overridden to do nothing.
 */
using System.Web.UI.Design.WebControls;
using System.Web.UI;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Drawing.Design;
using System;
using System.Design;
using System.Web;
using JalvoVan.Std.Web.UI.WebControls;

namespace JalvoVan.Std.Web.UI.WebControls.Design
{
  public class ChangePasswordDesigner : GenericDesigner
  {
    protected override System.Web.UI.Control CreateChildControls()
    {
      try
      {
        return ((ChangePassword)Component);
      }
      catch (Exception x)
      {
        // The inner exception's message is appended when one exists; otherwise the text ends with
        // the END marker.
        if (x.InnerException != null)
          return new LiteralControl(x.Message + "  Inner  " + x.InnerException.Message);
        else
          return new LiteralControl(x.Message + "END");
      }
    }
    protected override void OnRender() { }
  }
}
