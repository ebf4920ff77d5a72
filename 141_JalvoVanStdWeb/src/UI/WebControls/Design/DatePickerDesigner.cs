/*
 * Design-time support for a DatePicker. CreateChildControls returns the component cast to
 * DatePicker, or a LiteralControl carrying the exception message if that fails. OnRender is left
 * empty.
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
  internal class DatePickerDesigner : GenericDesigner
  {
    protected override System.Web.UI.Control CreateChildControls()
    {
     try
      {
        return ((DatePicker)this.Component);
      }
      catch (Exception x)
      {
        // The inner exception's message is added when present, so the displayed text shows the
        // underlying cause.
        if (x.InnerException != null)
          return new LiteralControl(x.Message + "  Inner  " + x.InnerException.Message);
        else
          return new LiteralControl(x.Message + "END");
      }

    }

    protected override void OnRender() { }
  }
}
