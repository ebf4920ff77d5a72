// The components a profile card is made of on the design surface (missing from the checkout; written from
// the GUI's callers and the VC interfaces): a tab, the cells of its table and the controls in them.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using JalvoVan.Std.Application.UnifiedFormDesigner.Logic.VC;
using JalvoVan.Std.Foundation.Data.Controls;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic
{
    /// <summary>A designer component shown on a tab of the card.</summary>
    public interface IDesignerControl
    {
        CTabPage TabPage { get; }
    }

    /// <summary>A tab of the card; its table is the TableLayoutPanel it holds.</summary>
    public class CTabPage : TabPage, ISmControl
    {
        /// <summary>The tab's XML as loaded; elements the designer does not edit are written back from it.</summary>
        [Browsable(false)]
        public XmlElement Source { get; set; }

        public string Id { get; set; }

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        [Browsable(false)]
        public TableLayoutPanel Table
        {
            get { return Controls.Count > 0 ? Controls[0] as TableLayoutPanel : null; }
        }
    }

    /// <summary>A cell of a tab's table; holds at most one control.</summary>
    public class VCCell : Panel
    {
        public VCCell()
        {
            BorderStyle = BorderStyle.FixedSingle;
            Dock = DockStyle.Fill;
            Margin = new Padding(1);
            MinimumSize = new Size(40, 22);
        }

        [Browsable(false)]
        public XmlElement Source { get; set; }

        [Browsable(false)]
        public DsControlBase Control
        {
            get { return Controls.Count > 0 ? Controls[0] as DsControlBase : null; }
        }
    }

    /// <summary>A control of the card, drawn as a label telling its type and attribute.</summary>
    public class DsControlBase : Label, ITableControl, IDesignerControl
    {
        ControlType type;
        TranslationType caption = new TranslationType();
        string attributeName;
        HorizontalAlignEnum horizontalAlign;
        VerticalAlignEnum verticalAlign;

        public DsControlBase() : this(ControlType.Label) { }

        public DsControlBase(ControlType type)
        {
            this.type = type;
            Dock = DockStyle.Fill;
            UpdateText();
        }

        [Browsable(false)]
        public XmlElement Source { get; set; }

        [Browsable(false)]
        public CTabPage TabPage
        {
            get
            {
                Control c = Parent;
                while (c != null && !(c is CTabPage)) c = c.Parent;
                return (CTabPage)c;
            }
        }

        /// <summary>The control's kind as the component list names it.</summary>
        [Browsable(false)]
        public string TypeName { get { return type.ToString(); } }

        [Browsable(false)]
        public VCCell Cell { get { return Parent as VCCell; } }

        public string Id { get; set; }

        [ReadOnly(true)]
        public ControlType Type
        {
            get { return type; }
            internal set { type = value; UpdateText(); }
        }

        public TranslationType Caption
        {
            get { return caption; }
            set { caption = value ?? new TranslationType(); UpdateText(); }
        }

        [Category("Data")]
        public string AttributeName
        {
            get { return attributeName; }
            set { attributeName = value; UpdateText(); }
        }

        public string VcBackColor { get; set; }
        public VcFont VcFont { get; set; }
        public string VcForeColor { get; set; }
        public VCSize VcHeight { get; set; }
        public TranslationType Hint { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsRequired { get; set; }
        public int TabOrder { get; set; }
        public string Target { get; set; }
        public string VisibleInModes { get; set; }
        public VCSize VcWidth { get; set; }
        public Hook[] Hooks { get; set; }

        public HorizontalAlignEnum HorizontalAlign
        {
            get { return horizontalAlign; }
            set { horizontalAlign = value; UpdateText(); }
        }

        public VerticalAlignEnum VerticalAlign
        {
            get { return verticalAlign; }
            set { verticalAlign = value; UpdateText(); }
        }

        /// <summary>Label: its caption; data controls: [type] attribute.</summary>
        void UpdateText()
        {
            Text = type == ControlType.Label ? caption.Value : "[" + type + "] " + attributeName;
            TextAlign = (ContentAlignment)(1 << ((int)horizontalAlign + 4 * (int)verticalAlign));
        }
    }
}
