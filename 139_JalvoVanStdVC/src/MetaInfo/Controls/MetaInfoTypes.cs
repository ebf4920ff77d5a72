/*
 * Defines the value types, enums and interfaces used by the control meta-info: lengths, fonts,
 * list items, and the event arguments that carry a control. Unit renders a length as CSS text; the
 * other types are plain holders.
 */
using System;
using System.Collections.Generic;

namespace JalvoVan.Std.VC.MetaInfo.Controls
{
    public enum UnitType { Pixel, Percentage }

    /// <summary>A length in the control meta-info (pixels or percent), written as CSS ("100px", "50%").</summary>
    [Serializable]
    public struct Unit
    {
        /// <summary>
        /// Same as default(Unit): the value is 0 in pixels, since Pixel is the first member of
        /// UnitType.
        /// </summary>
        public static readonly Unit Empty = new Unit();
        private readonly double m_value;
        private readonly UnitType m_type;

        public Unit(double value, UnitType type) { m_value = value; m_type = type; }

        public double Value { get { return m_value; } }
        public UnitType Type { get { return m_type; } }
        /// <summary>
        /// Any zero-pixel unit counts as empty, so Unit.Pixel(0) is empty, while Percentage(0) is
        /// not and prints "0%".
        /// </summary>
        public bool IsEmpty { get { return m_value == 0 && m_type == UnitType.Pixel; } }

        public static Unit Pixel(int value) { return new Unit(value, UnitType.Pixel); }
        public static Unit Percentage(double value) { return new Unit(value, UnitType.Percentage); }

        public override string ToString()
        {
            // The invariant culture keeps "." as the decimal mark whatever the thread's culture.
            // Pixel(100) gives "100px", Percentage(12.5) gives "12.5%", and an empty unit gives
            // "".
            return IsEmpty ? string.Empty : m_value.ToString(System.Globalization.CultureInfo.InvariantCulture) + (m_type == UnitType.Percentage ? "%" : "px");
        }
    }

    [Serializable]
    public class FontInfo
    {
        public string Name { get; set; }
        public FontSize Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
    }

    public enum BorderStyle { NotSet, None, Dotted, Dashed, Solid, Double, Groove, Ridge, Inset, Outset }


    [Serializable]
    public class ListItem
    {
        public ListItem() { }
        public ListItem(string text, string value) { Text = text; Value = value; }
        public string Text { get; set; }
        public string Value { get; set; }
        public bool Selected { get; set; }
    }

    [Serializable]
    public class ListItemCollection : List<ListItem> { }

    public class ControlInfoEventArgs : EventArgs
    {
        public ControlInfoEventArgs(IControlInfo controlInfo) { ControlInfo = controlInfo; }
        public IControlInfo ControlInfo { get; private set; }
    }

    /// <summary>
    /// A tab is a container whose text and name come on top of its child controls.
    /// </summary>
    public interface ITabInfo : IControlsContainerInfo, IText
    {
        string Name { get; set; }
    }

    public interface ITextBoxInfo : IEditableControlInfo, IText
    {
        TextBoxMode TextMode { get; set; }
        int MaxLength { get; set; }
    }

    public interface ILabelInfo : IControlInfo, IText { }

    public interface IGridColumnInfo
    {
        string ID { get; }
        string HeaderText { get; set; }
        bool Visible { get; set; }
    }

    public interface IHookInfoCollection : IList<IHookInfo> { }
    public interface IImageInfoCollection : IList<IImageInfo> { }
}
