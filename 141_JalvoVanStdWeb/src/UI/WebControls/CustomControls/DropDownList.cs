/*
 * Two composite controls, each rendered as a span: one wraps a server drop-down list with a
 * read-only text box, the other an HTML check box with a label. Both keep ReadOnly in view state
 * and apply it to their children in OnPreRender. The children are built in CreateChildControls,
 * and each accessor that reaches a child calls EnsureChildControls first. Each control builds its
 * ClientSideSupport once, with factories that supply its own events object and, for the drop-down,
 * its own properties object.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using JalvoVan.Std.Web.ClientSide;

namespace JalvoVan.Std.Web.UI.WebControls.CustomControls
{
	/// <summary>
	/// A drop-down list that, read only, shows its selected text in a read-only box and keeps the
	/// list hidden (its value is still there for the client scripts).
	/// </summary>
	public class DropDownList : WebControl, INamingContainer, IClientSideProvider
	{
		private System.Web.UI.WebControls.DropDownList dropDownList = new System.Web.UI.WebControls.DropDownList();
		private TextBox readOnlyTextBox = new TextBox();
		private ClientSideSupport clientSideSupport;

		public DropDownList() : base(HtmlTextWriterTag.Span)
		{
		}

		public bool ReadOnly
		{
			// Unset view state reads as false.
			get { return ViewState["ReadOnly"] != null && (bool)ViewState["ReadOnly"]; }
			set { ViewState["ReadOnly"] = value; }
		}

		public System.Web.UI.WebControls.DropDownList DropDownListControl
		{
			get { EnsureChildControls(); return dropDownList; }
		}

		public ListItemCollection Items
		{
			get { return DropDownListControl.Items; }
		}

		public string SelectedValue
		{
			get { return DropDownListControl.SelectedValue; }
			set { DropDownListControl.SelectedValue = value; }
		}

		public IClientSideSupport ClientSideSupport
		{
			get
			{
				EnsureChildControls();
				// The script target is fixed on first access: the read-only box if ReadOnly is
				// true at that point, otherwise the list. Changing ReadOnly later does not change
				// it.
				return clientSideSupport ?? (clientSideSupport = new ControlClientSideSupport(Page, ReadOnly ? readOnlyTextBox : dropDownList,
					parent => new DropDownListEvents(Page, this, parent.Controls, parent),
					parent => new DropDownListProperties(Page, this, parent.Controls, parent)));
			}
		}

		protected override void CreateChildControls()
		{
			// Fixed IDs give the children stable client ids inside this naming container.
			dropDownList.ID = "List";
			readOnlyTextBox.ID = "ReadOnlyText";
			readOnlyTextBox.ReadOnly = true;
			Controls.Add(dropDownList);
			Controls.Add(readOnlyTextBox);
		}

		protected override void OnPreRender(EventArgs e)
		{
			EnsureChildControls();
			readOnlyTextBox.Visible = ReadOnly;
			// Copies the selected item's text into the box on every render; with no selection it
			// is empty.
			readOnlyTextBox.Text = dropDownList.SelectedItem != null ? dropDownList.SelectedItem.Text : String.Empty;
			if (ReadOnly)
			{
				// Hidden with CSS rather than Visible=false, because a control with Visible false
				// is not rendered at all.
				dropDownList.Style["display"] = "none";
			}
			base.OnPreRender(e);
		}
	}

	/// <summary>A check box (plain HTML input) with its caption.</summary>
	public class CheckBox : WebControl, INamingContainer, IClientSideProvider
	{
		private HtmlInputCheckBox inputCheckBox = new HtmlInputCheckBox();
		private ClientSideSupport clientSideSupport;

		public CheckBox() : base(HtmlTextWriterTag.Span)
		{
		}

		public HtmlInputCheckBox InputCheckBox
		{
			get { EnsureChildControls(); return inputCheckBox; }
		}

		public bool Checked
		{
			get { return InputCheckBox.Checked; }
			set { InputCheckBox.Checked = value; }
		}

		public string Text
		{
			get { return (string)ViewState["Text"] ?? String.Empty; }
			set { ViewState["Text"] = value; }
		}

		public bool ReadOnly
		{
			get { return ViewState["ReadOnly"] != null && (bool)ViewState["ReadOnly"]; }
			set { ViewState["ReadOnly"] = value; }
		}

		public IClientSideSupport ClientSideSupport
		{
			get
			{
				EnsureChildControls();
				// No properties factory is given, so Properties falls back to the base object
				// working on the input.
				return clientSideSupport ?? (clientSideSupport = new ControlClientSideSupport(Page, inputCheckBox,
					parent => new CheckBoxEvents(Page, this, parent.Controls, parent), null));
			}
		}

		protected override void CreateChildControls()
		{
			inputCheckBox.ID = "Input";
			Controls.Add(inputCheckBox);
			// Empty placeholder at index 1 that OnPreRender fills with the label; this order of
			// Add calls is what that cast relies on.
			Controls.Add(new LiteralControl());
		}

		protected override void OnPreRender(EventArgs e)
		{
			EnsureChildControls();
			// A disabled input is greyed and its value is not posted back.
			inputCheckBox.Disabled = ReadOnly;
			((LiteralControl)Controls[1]).Text = "<label for=\"" + inputCheckBox.ClientID + "\">" + System.Web.HttpUtility.HtmlEncode(Text) + "</label>";
			base.OnPreRender(e);
		}
	}
}
