/*
 * Holds a one-shot request to launch a viewer command, made of a state flag plus a command, a
 * viewer id and a cab name. The html renderer reads these values, turns them into a page script
 * and then clears the flag. getExtensionClass maps the dialog to its per-format renderer class
 * under the ActiveX package.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
namespace com.quavanex.PPRNBJdialog.ActiveX
{
  public class CATReportLaunchActiveXCommand : com.quavanex.catjdialog.CATDialog
  {
    /// <summary>
    /// Starts false. When it is true, the next html render emits the launch script and sets it back
    /// to false, so each setState(true) yields one launch.
    /// </summary>
    private bool state;
    /// <summary>
    /// These three values are set only through their setters and are written unchanged into the
    /// generated script.
    /// </summary>
    private string _command;
    private string _viewerId;
    private string _cab;
    public CATReportLaunchActiveXCommand(com.quavanex.catjdialog.CATDialog iParent, string iName)
      : base(iParent, iName)
    {
      state = false;
    }
    /// <summary>
    /// Renderer lookup by extension: for iClass "x.y.CATReportLaunchActiveXCommand" and iExtension
    /// "html" this gives
    /// "com.quavanex.PPRNBJdialog.ActiveX.html.CATReportLaunchActiveXCommand_html". 46 is the '.'
    /// character, so only the simple class name is kept.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(4)]
    public override string getExtensionClass(string iClass, string iExtension)
    {
      return "com.quavanex.PPRNBJdialog.ActiveX." + iExtension + "." + com.ms.vjsharp.lang.StringImpl.substring(iClass, (com.ms.vjsharp.lang.StringImpl.lastIndexOf(iClass, 46) + 1)) + "_" + iExtension;
    }
    public virtual bool isState()
    {
      return state;
    }
    public virtual void setState(bool state)
    {
      this.state = state;
    }
    public virtual string get_command()
    {
      return _command;
    }
    public virtual string get_viewerId()
    {
      return _viewerId;
    }
    public virtual void set_command(string _command)
    {
      this._command = _command;
    }
    public virtual void set_viewerId(string _viewerId)
    {
      this._viewerId = _viewerId;
    }
    public virtual string get_cab()
    {
      return _cab;
    }
    public virtual void set_cab(string _cab)
    {
      this._cab = _cab;
    }
  }
} // namespace com.quavanex.PPRNBJdialog.ActiveX
