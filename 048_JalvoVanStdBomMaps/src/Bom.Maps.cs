/*
 * Declares a report on one INodeMapping. It carries that node mapping, the source and target node
 * type names as settable strings, and lists of mappers, attribute conditions and nested reports of
 * the same type under NotValidLinks. The nested reports let one report form a tree that mirrors
 * the node mapping's own link mappings.
 */
namespace JalvoVan.Std.Bom.Maps
{
    using System.Collections.Generic;
    using global::JalvoVan.Std.Bom.Maps.Interfaces;
    using global::JalvoVan.Std.Data.Interfaces;

    public interface INotValidNodeMapping
    {
        void AddNotValidMapperList(List<IMapper> notValidMappers);
        List<IMapper> NotValidMappers { get; }

        INodeMapping NodeMapping { get; }
        string NotValidSourceNodeTypeName { get; set; }
        string NotValidTargetNodeTypeName { get; set; }

        List<INotValidNodeMapping> NotValidLinks { get; }

        List<IAttributesCondition> NotValidConditions { get; }
        void AddNotValidLinkNodeMapping(INotValidNodeMapping linkNodeMapping);
        void AddNotValidConditionList(List<IAttributesCondition> notValidConditionList);
    }
}
