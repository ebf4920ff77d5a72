namespace JalvoVan.Std.Bom.Maps.UI.Logic
{
    /// <summary>A condition row of the conditions list (IDisplayMappingConditions).</summary>
    public interface IDisplayMappingCondition
    {
    }
}

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    /// <summary>A mapper row in the attribute mapping views.</summary>
    public interface IMapperDisplayNode
    {
    }

    /// <summary>A node or link mapping row in the node mapping tree.</summary>
    public interface INodeMappingDisplayNode
    {
    }

    /// <summary>The sub-views of the edit mapping window (IEditMappingUI).</summary>
    public interface INodeMappingConditionsUI
    {
    }

    public interface IAttributeMappingUI
    {
    }

    public interface INodeMappingUI
    {
    }
}
