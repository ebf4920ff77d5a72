using System;
using System.Collections;
using System.Drawing;
using DevExpress.XtraTreeList;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.UI.Logic.Interfaces
{
    /// <summary>A cell editor of an attribute column (082's Bom*Edit repository items).</summary>
    public interface IEditor
    {
        void Setup(IAttributeDefinition attributeDefinition);
        void SetDefaultValue();
    }

    public enum MaskPatternType { DateTime, RegEx }

    /// <summary>An editor whose input follows a mask pattern.</summary>
    public interface IMaskEditor : IEditor
    {
        string MaskPattern { set; }
        MaskPatternType MaskPatternType { get; set; }
    }

    /// <summary>Gives the cell editor for an attribute definition.</summary>
    public interface IEditorsFactory : IDisposable
    {
        IEditor GetEditor(IAttributeDefinition attributeDefinition);
        IMaskEditor GetComboBoxEditor(bool allowCustomValues);
    }

    /// <summary>An attribute shown as a column of a BOM tree: its attribute, caption, editor and layout.</summary>
    public interface IDisplayAttributeDefinition
    {
        string Id { get; }
        string Name { get; }
        string DisplayName { get; }
        string DisplaySymbol { get; }
        string NodeTypeName { get; }
        INodeType NodeType { get; }
        IAttributeDefinition AttributeDefinition { get; }
        AttributeTypeEnum AttributeType { get; }
        IEditor Editor { get; }
        bool ReadOnly { get; set; }
        bool AllowReorder { get; set; }
        Visibility Visibility { get; set; }
        Width Width { get; set; }
    }

    /// <summary>A state of the BOM tree list's handler that the drag listeners end or cancel.</summary>
    public interface ITreeListHandlerState
    {
    }

    /// <summary>Decides on and carries out column drags of a BOM tree list (082's BomColumnDraggingState).</summary>
    public interface IColumnDragListener
    {
        event EndColumnDraggingEventHandler OnEndColumnDraggingRequest;
        void IsDragAllowed(Point p, HitInfoType hitInfoType, ref bool isAllowed);
        void InitiateColumnDraggingRequest(Point p, HitInfoType hitInfoType);
        void InitiateEndColumnDraggingRequest(Point p, HitInfoType hitInfoType);
    }

    /// <summary>The tab bar of the BOM views (082's BomTabControl).</summary>
    public interface IBomTabControlUI : ITabControlUI
    {
        ICanvas Canvas { get; }
        IEnumerable Tabs { get; }
        string SelectedTab { get; }
        void PressUpArrow();
        void PressDownArrow();
    }
}
