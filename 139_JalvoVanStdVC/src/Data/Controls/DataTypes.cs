using System.Collections.Generic;
using JalvoVan.Std.Foundation.Data.DataSource;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.Data.Controls
{
    /// <summary>A grid's rows served page by page and sorted by its sort attributes.</summary>
    public interface IGridDataSource : IPagedDataSource { }

    public interface IMenuItemCollection : IList<IMenuItem> { }

    public interface IHierarchicalView { }

    public enum ProfileCardMode { View, Update }

    public enum BoxTypeEnum { None, Task, Process }

    /// <summary>What a profile card shows: its object (and link), its mode and the layout of its controls.</summary>
    public interface IProfileCardDataInfo
    {
        ISmObject MainObject { get; }
        ISmObject LinkObject { get; }
        ProfileCardMode Mode { get; }
        ITabsetInfo ControlsInfo { get; }
    }
}

namespace JalvoVan.Std.VC.Data.Object
{
    public interface IRelatedClassInfo { ISmClass SmClass { get; } }
    public interface IProcessRelatedObject { ISmObject SmObject { get; } }
    public class ClassAttributesCollection : List<ISmClassAttribute> { }
}

namespace JalvoVan.Std.VC.Data.Data
{
    /// <summary>A grid column bound to one attribute of a class (or of its link class).</summary>
    public class DataColumn
    {
        public DataColumn(string name, string headerText) { Name = name; HeaderText = headerText; }
        public string Name { get; private set; }
        public string HeaderText { get; private set; }
    }
}

namespace JalvoVan.Std.Foundation.Data.Queries
{
    /// <summary>
    /// A query over one class (role "F"). Belongs to JalvoVan.Std.Foundation.Data (128), which does not hold it yet.
    /// </summary>
    public interface IClassQuery : IQuery
    {
        ISmClass SmClass { get; }
        ISmQuery SmQuery { get; }
    }

    /// <summary>
    /// A query over the links of one link class (roles "F", "L", "S"). Belongs to 128, which does not hold it yet.
    /// </summary>
    public interface ILinkQuery : IQuery, ILinkInfo
    {
        ISmClass SmClass { get; }
        ISmQuery SmQuery { get; }
    }
}
