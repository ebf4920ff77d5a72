/*
 * Defines the XML vocabulary for the form designer's profile cards, in three parts. Scripts holds
 * the element, attribute and type strings for script functions. The VC interfaces, through their
 * serialization attributes, map a card's nested structure to XML: a card holds tabs, each tab
 * holds a table, a table holds rows, rows hold cells, and each cell holds one control, with sizes,
 * fonts and hooks attached along the way. The Win32 enums copy Windows mouse key-state flags and
 * virtual-key codes for keyboard and mouse handling.
 */
namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic.Constants {
    /// <summary>
    /// Code that writes and code that reads script XML must use these exact strings, so changing
    /// one value changes the XML format and stops existing documents that use the old name from
    /// matching.
    /// </summary>
    public static class Scripts {
        /// <summary>
        /// The two ENUM_ values are contents for the type element, not element names. They are
        /// compared as ordinary case-sensitive strings.
        /// </summary>
        public const string ENUM_FunctionTypeControl = "control";
        public const string ENUM_FunctionTypeProfileCard = "profileCard";
        public const string XmlAttribute_id = "id";
        public const string XmlElement_Function = "function";
        public const string XmlElement_FunctionBody = "script";
        public const string XmlElement_Name = "name";
        public const string XmlElement_ProfileCardsScripts = "profileCardScripts";
        public const string XmlElement_Type = "type";
    }
}
namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic.VC {
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Values are fixed explicitly. A field that is never set holds 0, so it reads as Left.
    /// </summary>
    public enum HorizontalAlignEnum {
        Left = 0,
        Center = 1,
        Right = 2
    }

    /// <summary>
    /// Each property is written as a child element named by its XmlElement attribute, so a property
    /// can be renamed in code without changing the XML.
    /// </summary>
    public interface IHook {
        [XmlElement("type")]
        string Type { get; set; }

        [XmlElement("eventName")]
        string EventName { get; set; }

        [XmlElement("fileUrl")]
        string FileUrl { get; set; }

        [XmlElement("function")]
        string Function { get; set; }
    }

    /// <summary>
    /// All VC types use this one namespace URI. Elements in a document match these types only when
    /// they are qualified with this exact URI.
    /// </summary>
    [XmlType("profileCard", Namespace = "http://www.jalvovan.com/dev/ns/webControls/profileCard/1.0")]
    public interface IProfileCard : ISmControl {
        [XmlAttribute("id")]
        string Id { get; set; }

        /// <summary>
        /// With IsNullable false, a null array is left out of the XML instead of being written as
        /// an element with xsi:nil.
        /// </summary>
        [XmlArray("tabs", IsNullable = false)]
        [XmlArrayItem("tab", IsNullable = false)]
        IVCTab[] Tabs { get; set; }

        [XmlArray("hooks", IsNullable = false)]
        [XmlArrayItem("hook", IsNullable = false)]
        Hook[] Hooks { get; set; }

        /// <summary>
        /// OnLoad has no XML attribute, so the serializer names its element after the property.
        /// </summary>
        IdNameType OnLoad { get; set; }
    }

    [XmlType("cell", Namespace = "http://www.jalvovan.com/dev/ns/webControls/profileCard/1.0")]
    public interface IVCCell {
        /// <summary>
        /// Holds only the cell's single control. The control's own id, caption and hooks are
        /// defined on the control type.
        /// </summary>
        [XmlElement("control")]
        ITableControl Control { get; set; }

        /// <summary>
        /// ColumnSpan and RowSpan are plain ints, so a span that is missing from the XML reads as
        /// 0.
        /// </summary>
        [XmlElement("columnSpan")]
        int ColumnSpan { get; set; }

        [XmlElement("rowSpan")]
        int RowSpan { get; set; }

        [XmlElement("horizontalAlign")]
        HorizontalAlignEnum HorizontalAlign { get; set; }

        [XmlElement("verticalAlign")]
        VerticalAlignEnum VerticalAlign { get; set; }

        [XmlElement("height")]
        IVCSize VCHeight { get; set; }

        [XmlElement("width")]
        IVCSize VCWidth { get; set; }
    }

    [XmlType("control", Namespace = "http://www.jalvovan.com/dev/ns/webControls/profileCard/1.0")]
    public interface IVCControl : ISmControl {
        [XmlAttribute("id")]
        string Id { get; set; }

        /// <summary>
        /// ReadOnly(true) shows Type as not editable in component-model property grids. The
        /// interface also gives it only a getter.
        /// </summary>
        [ReadOnly(true)]
        [XmlElement("type")]
        JalvoVan.Std.Foundation.Data.Controls.ControlType Type { get; }

        [XmlElement("caption")]
        TranslationType Caption { get; set; }

        [Category("Data")]
        [XmlElement("attributeName")]
        string AttributeName { get; set; }

        [XmlElement("color")]
        string VcBackColor { get; set; }

        [XmlElement("font")]
        VcFont VcFont { get; set; }

        [XmlElement("foreColor")]
        string VcForeColor { get; set; }

        [XmlElement("height")]
        VCSize VcHeight { get; set; }

        [XmlElement("hint")]
        TranslationType Hint { get; set; }

        [XmlElement("horizontalAlign")]
        HorizontalAlignEnum HorizontalAlign { get; set; }

        [XmlElement("readOnly")]
        bool IsReadOnly { get; set; }

        [XmlElement("required", IsNullable = false)]
        bool IsRequired { get; set; }

        [XmlElement("tabOrder")]
        int TabOrder { get; set; }

        [XmlElement("target")]
        string Target { get; set; }

        [XmlElement("verticalAlign")]
        VerticalAlignEnum VerticalAlign { get; set; }

        [XmlCsv]
        [XmlElement("visibleInModes")]
        string VisibleInModes { get; set; }

        [XmlElement("width")]
        VCSize VcWidth { get; set; }

        [XmlArray("hooks", IsNullable = false)]
        [XmlArrayItem("hook", IsNullable = false)]
        [ReflectionClass(typeof(Hook))]
        Hook[] Hooks { get; set; }
    }

    [XmlType("font", Namespace = "http://www.jalvovan.com/dev/ns/webControls/profileCard/1.0")]
    public interface IVCFont {
        [XmlElement("font-family/font-family-name")]
        string FontFamily { get; set; }

        [XmlElement("font-size")]
        IVCSize Size { get; set; }

        [XmlElement("font-weight")]
        string Weight { get; set; }

        [XmlElement("font-style")]
        string Style { get; set; }

        [XmlElement("font-decoration")]
        string Decoration { get; set; }
    }

    public interface IVCHyperLink : IVCControl, ISmControl {
        [XmlElement("navigateUrl")]
        string NavigateUrl { get; set; }
    }

    public interface IVCImage : IVCControl, ISmControl {
        [XmlElement("imageFile")]
        string ImageFile { get; set; }
    }

    /// <summary>
    /// Rows appear inside a table, and their cells sit in a cells wrapper element.
    /// </summary>
    [XmlType("row", Namespace = "http://www.jalvovan.com/dev/ns/webControls/profileCard/1.0")]
    public interface IVCRow {
        [XmlArray("cells", IsNullable = false)]
        [XmlArrayItem("cell", IsNullable = false)]
        IVCCell[] Cells { get; set; }

        /// <summary>
        /// Because RowHeight is XmlIgnore, it is never saved, and any height set on a row is lost
        /// after a save and reload.
        /// </summary>
        [XmlIgnore]
        IVCSize RowHeight { get; set; }
    }

    /// <summary>
    /// A size pairs a number with a System.Web unit type: value 50 with valueType Percentage means
    /// 50%, and 120 with Pixel means 120 pixels.
    /// </summary>
    [XmlType("size", Namespace = "http://www.jalvovan.com/dev/ns/webControls/profileCard/1.0")]
    public interface IVCSize {
        [XmlAttribute]
        string type { get; set; }

        [XmlElement]
        double value { get; set; }

        [XmlElement]
        System.Web.UI.WebControls.UnitType valueType { get; set; }
    }

    [XmlType("tabs", Namespace = "http://www.jalvovan.com/dev/ns/webControls/profileCard/1.0")]
    public interface IVCTab : ISmControl {
        [XmlAttribute("id")]
        string Id { get; set; }

        [XmlElement("type")]
        string Type { get; set; }

        [XmlElement("caption")]
        TranslationType Caption { get; set; }

        [XmlElement("applicationName")]
        string ApplicationName { get; set; }

        [XmlElement("internalType")]
        string InternalType { get; set; }

        [XmlElement("navigateUrl")]
        string NavigateUrl { get; set; }

        [XmlElement("visibleInModes")]
        [XmlCsv]
        string VisibleInModes { get; set; }

        [XmlElement("expanded")]
        bool Expanded { get; set; }

        /// <summary>
        /// expandedSpecified is XmlIgnore, so it is never written as its own element.
        /// </summary>
        [XmlIgnore]
        bool expandedSpecified { get; set; }

        [XmlElement("table")]
        IVCTable Table { get; set; }
    }

    [XmlType("table", Namespace = "http://www.jalvovan.com/dev/ns/webControls/profileCard/1.0")]
    public interface IVCTable {
        [XmlArrayItem("row")]
        IVCRow[] Rows { get; set; }

        IVcColumn[] Columns { get; set; }
    }

    public interface IVcColumn {
        [XmlArray("Columns", IsNullable = false)]
        [XmlArrayItem("Column", IsNullable = false)]
        [XmlElement("width")]
        IVCSize ColumnWidth { get; set; }
    }

    /// <summary>
    /// As with HorizontalAlignEnum, a field that is never set holds 0, so it reads as Top.
    /// </summary>
    public enum VerticalAlignEnum {
        Top = 0,
        Middle = 1,
        Bottom = 2
    }
}
namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic.Win32 {
    /// <summary>
    /// These are bit flags with the same values as the key-state word of Windows mouse messages.
    /// Combine them with OR and test them with AND: Shift plus the left button gives 4 | 1 = 5, and
    /// 5 &amp; 8 == 0 shows Control is not held.
    /// </summary>
    public enum KeyStates {
        MK_LBUTTON = 1,
        MK_RBUTTON = 2,
        MK_SHIFT = 4,
        MK_CONTROL = 8,
        MK_MBUTTON = 16
    }

    /// <summary>
    /// The arrow keys are consecutive in the order left, up, right, down, so a range check from 37
    /// to 40 catches all four.
    /// </summary>
    public enum VKeyCodes {
        VK_LEFT = 37,
        VK_UP = 38,
        VK_RIGHT = 39,
        VK_DOWN = 40
    }

    /// <summary>
    /// These are the Windows virtual-key codes for Shift, Control and Alt. Windows names Alt
    /// VK_MENU, with value 18.
    /// </summary>
    public enum VirtualKeys {
        SHIFT = 16,
        CONTROL = 17,
        ALT = 18
    }
}
