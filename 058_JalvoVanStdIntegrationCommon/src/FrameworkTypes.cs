// Types of the integration framework that the Integration.Common files use and no part holds:
// the tree/node contracts, the UI and service hooks, job priorities and the lifecycle state.
using System;
using System.Collections.Generic;

namespace JalvoVan.Std.Foundation.Common
{
}

namespace JalvoVan.Std.Integration.Common
{
    /// <summary>A tree node: attribute values by id, with the satellites attached to it.</summary>
    public interface INode : IDictionary<int, string>
    {
        bool Visited { get; set; }
        IList<ISatellite> Satellites { get; }
    }

    public interface INodes : IDictionary<int, INode>
    {
        bool ContainsInstance(INode node);
    }

    /// <summary>Data fields attached to a node or link, by field name.</summary>
    public interface ISatellite : IDictionary<string, IDataField>
    {
    }

    public interface IDocumentTree : IDataTree, IFlatTree
    {
        IDictionary<string, IDocumentNode> GetCommonFileNodes(string fileName);
    }

    public interface IOpenParameters : CommonTypes.IOpenParameters
    {
        bool OpenForEdit { get; set; }
    }

    public interface IServices
    {
        T Get<T>();
    }

    public interface ITreeReader { }
    public interface ITreeWriter { }
    public interface INodeReader { }
    public interface INodeWriter { }
    public interface INodeBuilder { }
    public interface IUIComponent { }
    public interface IUIInstance { }
    public interface IDataManagerTreeService { }
    public interface IClassIcon { }

    public interface IMetaDataGroups : IDictionary<string, IMetaDataGroup> { }
    public interface IMetaDataManagedClasses : IDictionary<string, IMetaDataManagedClass> { }

    /// <summary>Order in which queued jobs run: higher first.</summary>
    public enum JobPriority
    {
        Low,
        Normal,
        High
    }

    /// <summary>Lifecycle state of a managed document.</summary>
    public enum LFCStateEnum
    {
        None,
        New,
        CheckedIn,
        CheckedOut,
        Released,
        Obsolete
    }
}
