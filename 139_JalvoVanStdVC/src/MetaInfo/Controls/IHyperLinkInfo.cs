/*
 * Hyperlink metadata combining data members, text and hooks with an image URL, a navigation URL
 * and a target.
 */
using System.Web.UI.WebControls;

namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public interface IHyperLinkInfo : IDataControlInfo, IText, IHookableInfo
    {
        string ImageUrl { get; set; }
        string NavigateUrl { get; set; }
        string Target { get; set; }
    }
}
