/*
 * Shows a list's items as a child ASP.NET RadioButtonList, copying its items, selected index,
 * tooltip and tab index into that inner list. In read-only mode it also adds a TextBox showing the
 * selected item's text and hides the inner list with display:none and zero size. Render rebuilds
 * the children if read-only was switched on after they were created, copies attributes and style
 * onto the visible child, then renders. The inner list's SelectedIndexChanged feeds the choice
 * back to this control unless ServerReadOnly is set.
 */
namespace JalvoVan.Std.Web.UI.WebControls.CustomControls {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public class RadioButtonList : ListControl, INamingContainer {
		private const int NullSelectedIndex = 0;
		private const string NullSelectedValue = "";
		private System.Web.UI.WebControls.RadioButtonList radioButtonList;
		private TextBox readOnlyTextBox;

		public RadioButtonList() {
		}

		protected override void CreateChildControls() {
			base.CreateChildControls();

			radioButtonList = new System.Web.UI.WebControls.RadioButtonList();
			if (this.ReadOnly) {
				this.readOnlyTextBox = new TextBox();
			}
		
			this.SetInnerRadioButtonListProperties();
		
			if (this.ReadOnly) {
				this.Controls.Add(readOnlyTextBox);
			}
			this.Controls.Add(radioButtonList);
		}

		protected override void Render(HtmlTextWriter writer) {
			this.EnsureChildControls();
			// ReadOnly can become true after the children were built without a TextBox; clearing
			// ChildControlsCreated makes EnsureChildControls run CreateChildControls again so the
			// TextBox exists before it is used below.
			if (this.ReadOnly && this.readOnlyTextBox == null) {
				this.ChildControlsCreated = false;
				this.EnsureChildControls();
			}
			
			// Copy attributes
			if (this.ReadOnly) {
				this.CopyAttributes(this.Attributes, readOnlyTextBox.Attributes);
				readOnlyTextBox.ApplyStyle(this.ControlStyle);
			} else {
				this.CopyAttributes(this.Attributes, radioButtonList.Attributes);
				radioButtonList.ApplyStyle(this.ControlStyle);
			}
			
			// Set ReadOnly Text
			if (this.ReadOnly) {
				if (this.SelectedItem != null) {
					readOnlyTextBox.Text = SelectedItem.Text;
				} else {
					readOnlyTextBox.Text = string.Empty;
				}
				readOnlyTextBox.RenderControl(writer);
			}

			// The inner list renders in both modes; in read-only mode only the display:none and
			// zero size set earlier keep it out of view.
			radioButtonList.RenderControl(writer);
		}

		
		private void SetInnerRadioButtonListProperties() {
			this.radioButtonList.ID = "RadioButtonList";
			// Clearing first keeps a repeated call from adding every item twice.
			this.radioButtonList.Items.Clear();
			foreach (System.Web.UI.WebControls.ListItem item in this.Items) {
				this.radioButtonList.Items.Add(new System.Web.UI.WebControls.ListItem(item.Text, item.Value));
			}
			this.radioButtonList.EnableViewState = true;
			this.radioButtonList.SelectedIndexChanged += new EventHandler(radioButtonList_SelectedIndexChanged);
			this.radioButtonList.SelectedIndex = this.SelectedIndex;
			this.radioButtonList.ToolTip = this.ToolTip;
			this.radioButtonList.TabIndex = this.TabIndex;
			if (this.ReadOnly) {
				this.radioButtonList.Style["display"] = "none";
				this.radioButtonList.Width = Unit.Pixel(0);
				this.radioButtonList.Height = Unit.Pixel(0);
				this.readOnlyTextBox.ID = "TextBox";
				if (SelectedItem != null) {
					this.readOnlyTextBox.Text = SelectedItem.Text;
				}
				this.readOnlyTextBox.EnableViewState = false;
				this.readOnlyTextBox.ReadOnly = this.ReadOnly;
				this.readOnlyTextBox.ServerReadOnly = ServerReadOnly;
				this.readOnlyTextBox.ToolTip = this.ToolTip;
				this.readOnlyTextBox.TabIndex = this.TabIndex;
			}
		}


		public bool ReadOnly {
			get {
				// ServerReadOnly forces ReadOnly to true, so while it is set, assigning ReadOnly
				// false has no visible effect.
				if (this.ServerReadOnly) {
					return true;
				}
				if (this.ViewState["ReadOnly"] == null) {
					return false;
				} else {
					return (bool)this.ViewState["ReadOnly"];
				}
			}
			set {
				if (this.ReadOnly != value) {
					this.ViewState["ReadOnly"] = value;
				}
			}
		}

		public bool ServerReadOnly {
			get {
				if (this.ViewState["ServerReadOnly"] == null) {
					return false;
				} else {
					return (bool)this.ViewState["ServerReadOnly"];
				}
			}
			set {
				if (this.ServerReadOnly != value) {
					this.ViewState["ServerReadOnly"] = value;
				}
			}
		}

		private void radioButtonList_SelectedIndexChanged(object sender, EventArgs e) {
			// With ServerReadOnly set, the posted choice is undone by writing this control's index
			// back into the inner list, and no change event is raised.
			if (!this.ServerReadOnly) {
				this.SelectedIndex = this.radioButtonList.SelectedIndex;
				base.OnSelectedIndexChanged(e);
			} else {
				this.radioButtonList.SelectedIndex = this.SelectedIndex;
			}
		}

		/// <summary>
		/// Each source key overwrites the target entry of the same name; target keys missing from
		/// the source are kept.
		/// </summary>
		private void CopyAttributes(System.Web.UI.AttributeCollection source, System.Web.UI.AttributeCollection target) {
			IEnumerator keys = source.Keys.GetEnumerator();
			while (keys.MoveNext()) {
				string key = (string)keys.Current;
				target[key] = source[key];
			}
		}
	}
}
