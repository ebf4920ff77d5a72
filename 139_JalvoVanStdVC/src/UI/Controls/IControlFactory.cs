/*
 * Builds a control from control metadata and exposes a ControlCreated event that uses the
 * descriptor handler.
 */
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IControlFactory
    {
        IControl CreateControl(JalvoVan.Std.VC.MetaInfo.Controls.IControlInfo controlInfo);
        event ControlDescriptorEventHandler ControlCreated;
    }
}
