using System.Collections;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    /// <summary>A command of the editor (toolbar, menu or shortcut): a context action by another name.</summary>
    public interface IAction : IContextAction
    {
    }

    /// <summary>Collects the context actions for the current selection and shows them (menus, toolbar).</summary>
    public interface IContextUI
    {
        void CollectActions();
        void SetActiveActionsProvider(IActionsProvider actionsProvider);
    }

    /// <summary>A row of a BOM view: the values shown per display attribute id.</summary>
    public interface IDisplayNode
    {
        IDictionary DisplayAttributes { get; }
        IDisplayAttributeDefinition[] DisplayAttributeDefinitions { get; }
        IDisplayNode Clone();
    }

    /// <summary>Display attribute definitions in column order.</summary>
    public interface IDisplayAttributeDefinitionCollection : IEnumerable
    {
        int Count { get; }
        IDisplayAttributeDefinition this[int index] { get; }
        void Add(IDisplayAttributeDefinition definition);
        void AddRange(IDisplayAttributeDefinitionCollection definitions);
        IDisplayAttributeDefinition[] ToArray();
    }

    /// <summary>Gives the columns (display attribute definitions) of a node type.</summary>
    public interface IDisplayAttributeDefinitionFactory
    {
        IDisplayAttributeDefinitionCollection GetDisplayAttributeDefinitions(INodeType nodeType);
    }

    public delegate void DisplayAttributeDefinitionChangeEventHandler();
    public delegate void TreeColumnEditedValueChangeEventHandler(object editValue);

    /// <summary>A view whose column layout is kept: told when a display attribute definition changed.</summary>
    public interface IPersistencyListener
    {
        DisplayAttributeDefinitionChangeEventHandler DisplayAttributeDefinitionChangeListener { get; }
    }

    /// <summary>Registers the views whose layout changes are kept.</summary>
    public interface IPersistencyManagement
    {
        void RegisterListener(IPersistencyListener listener);
        void UnregisterListener(IPersistencyListener listener);
    }

    /// <summary>Keeps the column layouts of the views under key prefixes and stores/restores them.</summary>
    public interface IPersistencyManager
    {
        void StorePreferences();
        void SetDisplayAttributeDefinitions(string keyPrefix, IDisplayAttributeDefinition[] displayAttributeDefinitions);
        void MarkAttributesAsChanged(string keyPrefix);
        IDisplayAttributeDefinition[] RestorePreferences(string keyPrefix);
    }

    /// <summary>The tree list of a BOM view, as the tree view state preserver reads it.</summary>
    public interface IBomTreeList
    {
    }
}

namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    /// <summary>An optional part of the BOM tools that is switched on by the configuration (056's JalvoVanFeatureManager).</summary>
    public interface IFeature
    {
        void Load();
    }

    /// <summary>Keeps the registered features and loads them when the configuration allows.</summary>
    public interface IFeatureManager
    {
        void Build();
        void Register(IFeature feature);
        void UnRegister(IFeature feature);
    }
}
