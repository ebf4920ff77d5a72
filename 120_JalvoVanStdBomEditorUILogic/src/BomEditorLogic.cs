/*
 * Declares the shared enums and delegate signatures the BOM editor logic uses for cell editing,
 * part-catalog lookups, drag and drop, layout requests and mode switching, plus an interface for
 * switching a tree view between modes. None of these types has behavior of its own; they fix the
 * shapes that event sources and their handlers must agree on.
 */
using System.Collections.Specialized;
using System.Windows.Forms;

using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters.UI.Logic;
using Excel = Microsoft.Office.Interop.Excel;


namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    /// <summary>
    /// Determines the type of content of a replace list
    /// </summary>
    internal enum ReplaceListContentType
    {
        None,
        Links,
        Nodes
    }

    public enum EditEndedByEnum
    {
        Enter,
        LostFocus
    }

    public enum SearchCriteriaEnum
    {
        Equals,
        NotEqual
    }

    public delegate void GetPartFromCatalogCallbackDelegate(object callbackProcParams);

    /// <summary>
    /// Because the token is passed by ref, an implementation can hand back a changed token to the
    /// caller along with the matching catalog items.
    /// </summary>
    public delegate IPartCatalogItem[] GetPartFromCatalogDelegate(ref string token, NameValueCollection searchCriteria, string[] resultAttributes);

    /// <summary>
    /// The reason says whether Enter or loss of focus ended the edit.
    /// </summary>
    public delegate void AddFromCatalogEndedEventHandler(EditEndedByEnum editEndedReason, IPartCatalogItem catalogItem);

    public delegate void AddNewPartEndedEventHandler(EditEndedByEnum editEndedReason, INodeType nodeType, NameValueCollection primaryId);

    public delegate void NodeOuterDragDropEventHandler(INode[] data, INode targetNode);

    public delegate void LayoutRequestEventHandler();

    public delegate void RootNodeChangedEventHandler();



    public enum DragDataTypeEnum {Parts, Specifications };

    public delegate void AfterModeSwitchingEventHandler(string modeId);

    public delegate void BeforeModeSwitchingEventHandler(string modeId);

    public interface ITreeViewManager
    {
        void SwitchToMode(string modeId);
    }
}
