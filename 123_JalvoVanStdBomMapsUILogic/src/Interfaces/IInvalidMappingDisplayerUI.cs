/*
 * Contract of the window that lists what a mapping validation found invalid, as a tree of display
 * nodes. Each row carries an InvalidDisplayNodeType for its kind: origin node, mapper, link node,
 * link mapper or condition. The view is filled level by level: AddNode adds a top row, and the
 * Clear and Add methods empty and refill one kind of child under a given parent row. The events
 * hand back the row that was expanded, selected or chosen for navigation, so the logic can load
 * its children or go to the matching mapping.
 */
using System.Collections;
using System.Collections.Generic;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public enum InvalidDisplayNodeType
    {
        InvalidOriginNode,
        InvalidMapper,
        InvalidLinkNode,
        InvalidLinkMapper,
        InvalidCondition
    }

    /// <summary>A row of the invalid mapping tree: Data holds its column values, Tag the view's node.</summary>
    public interface IInvalidObjectDisplayNode
    {
        /// <summary>
        /// Data is an untyped ArrayList, so its order must match the view's columns.
        /// </summary>
        ArrayList Data { get; }
        object Tag { get; set; }
        InvalidDisplayNodeType Type { get; }
        /// <summary>
        /// MarkedAsFixed sits beside SetNodeAsFixed, which asks the view to show the row as fixed.
        /// </summary>
        bool MarkedAsFixed { get; set; }
    }

    public delegate void InvalidObjectDisplayNodeExpanded(IInvalidObjectDisplayNode invalidObjectDisplayNode);
    public delegate void DisplayNodeSelectionChanged(IInvalidObjectDisplayNode invalidObjectDisplayNode);
    public delegate void NavigateNodeMapping(IInvalidObjectDisplayNode invalidObjectDisplayNode);
    public delegate void NavigateMapper(IInvalidObjectDisplayNode invalidObjectDisplayNode);
    public delegate void NavigateLinkNodeMapping(IInvalidObjectDisplayNode invalidObjectDisplayNode);
    public delegate void NavigateLinkMapper(IInvalidObjectDisplayNode invalidObjectDisplayNode);

    /// <summary>Window listing the mappings, mappers, links and conditions a validation found invalid.</summary>
    public interface IInvalidMappingDisplayerUI
    {
        void AddNode(IInvalidObjectDisplayNode invalidObjectDisplayNode);
        void ClearMappers(IInvalidObjectDisplayNode invalidObjectDisplayNode);
        /// <summary>
        /// The parent row and the list of rows to put under it; each Clear method names the same
        /// parent.
        /// </summary>
        void AddMappers(IInvalidObjectDisplayNode invalidObjectDisplayNode, List<IInvalidObjectDisplayNode> notValidMappersListDisplayNode);
        void ClearLinks(IInvalidObjectDisplayNode invalidLinkObjectDisplayNode);
        void AddLinks(IInvalidObjectDisplayNode node, List<IInvalidObjectDisplayNode> list);
        void ClearLinksMappers(IInvalidObjectDisplayNode invalidLinkObjectDisplayNode);
        void AddLinksMappers(IInvalidObjectDisplayNode invalidObjectDisplayNode, List<IInvalidObjectDisplayNode> invalidLinkMappersList);
        void ClearConditions(IInvalidObjectDisplayNode invalidObjectDisplayNode);
        void AddConditions(IInvalidObjectDisplayNode invalidObjectDisplayNode, List<IInvalidObjectDisplayNode> invalidConditionList);
        void SetNodeAsFixed(IInvalidObjectDisplayNode invalidObjectDisplayNode);
        void Clear();
        /// <summary>
        /// The window's title is set by the logic, separately from opening it.
        /// </summary>
        void SetTitle(string titleName);
        void Open();
        /// <summary>
        /// Each event carries only the display node; its Tag leads back to the view's own node.
        /// </summary>
        event InvalidObjectDisplayNodeExpanded OnInvalidObjectDisplayNodeExpanded;
        event DisplayNodeSelectionChanged OnDisplayNodeSelectionChanged;
        event NavigateNodeMapping OnNavigateNodeMapping;
        event NavigateMapper OnNavigateMapper;
        event NavigateLinkNodeMapping OnNavigateLinkNodeMapping;
        event NavigateLinkMapper OnNavigateLinkMapper;
    }
}
