/*
 * Provides the metadata of a display control and its matching display data convertor.
 */
using System.Resources;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
    internal interface IControlsDisplay
    {
        IControlInfo GetDisplayControlInfo();
        IDisplayDataConvertor GetDisplayDataConvertor();
    }
}
