/*
 * Lets the user pick a date default value with a short-format DateTimePicker. On every value
 * change it forwards the picker's DateTime to OnDefaultValueChanged. Setup moves the picker to the
 * current time, which raises the event when the value actually changes.
 */
using System;
using System.Windows.Forms;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI
{
    using JalvoVan.Std.Data.Interfaces;

	public class DateEditorControl : UserControl, IEditorControlUI
	{
	    private DateTimePicker dateTimePicker;
	    private System.ComponentModel.Container components;

        public DateEditorControl()
        {
            InitializeComponent();
        }

	    protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                if (components != null && (components != null))
                {
                    components.Dispose();
                }
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.dateTimePicker = new DateTimePicker();
            this.SuspendLayout();
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Dock = DockStyle.Fill;
            this.dateTimePicker.Format = DateTimePickerFormat.Short;
            this.dateTimePicker.Location = new System.Drawing.Point(0, 0);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(152, 20);
            this.dateTimePicker.TabIndex = 0;
            this.dateTimePicker.ValueChanged +=
                new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // DateEditorControl
            // 
            this.Controls.Add(this.dateTimePicker);
            this.Name = "DateEditorControl";
            this.Size = new System.Drawing.Size(152, 24);
            this.ResumeLayout(false);
        }
        #region IEditorControlUI Members

        public event DefaultValueChangedEventHandler OnDefaultValueChanged;

        public void Setup(IAttributeDefinition attributeDefinition)
        {
            // DateTime.Now includes the time of day, even though the short format shows only the
            // date.
            dateTimePicker.Value = DateTime.Now;
        }

        #endregion

        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // subscriber list.
            DefaultValueChangedEventHandler handler = OnDefaultValueChanged;
            if (handler != null)
            {
                handler(dateTimePicker.Value);
            }
        }
    }
}
