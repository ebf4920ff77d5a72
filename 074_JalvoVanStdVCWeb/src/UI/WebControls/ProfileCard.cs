/*
 * Renders a div holding a row of tab captions and then one panel per tab, each filled from the
 * data source's control meta-info with nested tables, labels and text inputs. The input values
 * come from a dictionary keyed by data member. DataBind has to run before rendering: it loads that
 * dictionary, and RenderContents writes nothing while the dictionary is still null. With
 * PersistDataSource set, DataBind stores the data source in session under a key built from
 * UniqueID, and OnLoad restores it and binds again when no DataSource was assigned. RenderControls
 * and RenderControl recurse through container entries and skip invisible ones.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.VC.Data.Controls;
using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.Web.UI.WebControls
{
    /// <summary>
    /// An object's profile card laid out from its data source's control meta-info: a header a tab,
    /// then each tab's tables with their labels and inputs, filled from the data by data member;
    /// inputs are read-only where the meta-info says so.
    /// </summary>
    public class ProfileCard : WebControl, IWebControl
    {
        /// <summary>
        /// Filled only by DataBind; while it is null, RenderContents leaves the outer div empty.
        /// </summary>
        private IDictionary<string, object> m_data;

        /// <summary>
        /// Passing Div to the base constructor makes the card's outer element a div.
        /// </summary>
        public ProfileCard() : base(HtmlTextWriterTag.Div) { }

        public IProfileCardDataSource DataSource { get; set; }
        public bool AutoScrollBars { get; set; }
        /// <summary>Ajax: the card is shown again by the VCManager's callbacks it is registered for.</summary>
        public AjaxModeEnum AjaxMode { get; set; }
        /// <summary>Keeps the bound data source in the user's session, so later requests show the card without binding it again.</summary>
        public bool PersistDataSource { get; set; }

        /// <summary>
        /// UniqueID is part of the key, so two cards on one page keep separate session entries.
        /// </summary>
        private string SessionKey { get { return "VC.ProfileCard." + UniqueID; } }

        public override void DataBind()
        {
            if (DataSource == null)
            {
                throw new InvalidOperationException("DataSource must be set before binding.");
            }
            // GetData must return an IDictionary<string, object>, because the cast throws for
            // anything else.
            m_data = (IDictionary<string, object>)DataSource.GetData();
            if (PersistDataSource && Context != null && Context.Session != null)
            {
                // The session keeps the data source and not its data, so each later restore calls
                // GetData again.
                Context.Session[SessionKey] = DataSource;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A DataSource already assigned earlier in the request takes precedence over the
            // stored one.
            if (DataSource == null && PersistDataSource && Context.Session != null)
            {
                DataSource = Context.Session[SessionKey] as IProfileCardDataSource;
                if (DataSource != null)
                {
                    DataBind();
                }
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            base.AddAttributesToRender(writer);
            if (AutoScrollBars)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "auto");
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (m_data == null)
            {
                return;
            }
            ITabsetInfo tabset = DataSource.ProfileCardDataInfo.ControlsInfo;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "tabs");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            for (int i = 0; i < tabset.Tabs.Count; i++)
            {
                // With three tabs and SelectedTabIndex 1 the classes are "tab", "tab selected",
                // "tab". An index outside 0..Count-1 marks no caption and hides every panel.
                writer.AddAttribute(HtmlTextWriterAttribute.Class, i == tabset.SelectedTabIndex ? "tab selected" : "tab");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.WriteEncodedText(tabset.Tabs[i].Text);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            // Panels come in the same order as the captions, so the i-th caption belongs to the
            // i-th panel.
            for (int i = 0; i < tabset.Tabs.Count; i++)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, tabset.Tabs[i].ID);
                if (i != tabset.SelectedTabIndex)
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                RenderControls(writer, tabset.Tabs[i].Controls);
                writer.RenderEndTag();
            }
        }

        private void RenderControls(HtmlTextWriter writer, IControlInfoCollection controls)
        {
            foreach (IControlInfo control in controls)
            {
                // Skipping an invisible container also skips everything nested inside it.
                if (control.Visible)
                {
                    RenderControl(writer, control);
                }
            }
        }

        private void RenderControl(HtmlTextWriter writer, IControlInfo control)
        {
            // Table, row and cell entries are all treated as containers and must implement
            // IControlsContainerInfo for the cast below.
            if (control is ITableInfo || control is ITableRowInfo || control is ITableCellInfo)
            {
                // A colspan of 1 is what a cell spans anyway, so the attribute is written only
                // above 1.
                if (control is ITableCellInfo && ((ITableCellInfo)control).ColumnSpan > 1)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Colspan, ((ITableCellInfo)control).ColumnSpan.ToString(CultureInfo.InvariantCulture));
                }
                writer.RenderBeginTag(control is ITableInfo ? HtmlTextWriterTag.Table : control is ITableRowInfo ? HtmlTextWriterTag.Tr : HtmlTextWriterTag.Td);
                RenderControls(writer, ((IControlsContainerInfo)control).Controls);
                writer.RenderEndTag();
            }
            else if (control is ILabelInfo)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Id, control.ID);
                writer.RenderBeginTag(HtmlTextWriterTag.Label);
                writer.WriteEncodedText(((ILabelInfo)control).Text);
                writer.RenderEndTag();
            }
            else if (control is IEditableControlInfo)
            {
                IEditableControlInfo input = (IEditableControlInfo)control;
                object value;
                // Only the first data member is looked up. A missing key leaves value null, and
                // Convert.ToString then writes an empty value.
                m_data.TryGetValue(input.DataMembers[0], out value);
                writer.AddAttribute(HtmlTextWriterAttribute.Id, control.ID);
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
                // Date pickers are tested first, so a control that is both a date picker and a
                // number box gets "date".
                writer.AddAttribute(HtmlTextWriterAttribute.Class, control is IDatePickerInfo ? "date" : control is INumberTextBoxInfo ? "number" : "text");
                // The value is formatted in the current culture, so 1234.5 becomes "1234,5" in
                // de-DE, while colspan and maxlength use the invariant culture.
                writer.AddAttribute(HtmlTextWriterAttribute.Value, Convert.ToString(value, CultureInfo.CurrentCulture));
                // A MaxLength of 0 or less writes no maxlength attribute.
                if (control is ITextBoxInfo && ((ITextBoxInfo)control).MaxLength > 0)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Maxlength, ((ITextBoxInfo)control).MaxLength.ToString(CultureInfo.InvariantCulture));
                }
                if (input.ReadOnly)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
            }
        }
    }
}
