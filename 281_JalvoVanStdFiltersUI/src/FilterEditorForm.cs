using System;
using System.Windows.Forms;
using JalvoVan.Std.Common.Interfaces.Help;
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Filters.UI.Logic;
using JalvoVan.Std.Filters.UI.Logic.Interfaces;

namespace JalvoVan.Std.Filters.UI
{
	/// <summary>
	/// The filter editor dialog: the unit effectivity option and bounds of a filter. OK writes the
	/// edits to the filter's definitions, Cancel drops them; F1 opens the help of
	/// "FilterEditorMainScreen".
	/// </summary>
	public class FilterEditorForm : Form, IUnitFilterUI
	{
		public const string HelpContext = "FilterEditorMainScreen";

		private readonly FilterEditorLogic logic;
		private readonly IHelpProvider helpProvider;
		private readonly UnitFilterEditorLogic unitLogic;
		private readonly GroupBox unitGroup = new GroupBox();
		private readonly ComboBox unitOptions = new ComboBox();
		private readonly TextBox unitFrom = new TextBox();
		private readonly TextBox unitTo = new TextBox();
		private readonly Label unitPattern = new Label();
		private readonly Button okButton = new Button();
		private readonly Button cancelButton = new Button();

		public FilterEditorForm(IFilter filter, IHelpProvider helpProvider)
		{
			this.helpProvider = helpProvider;
			Text = "Filter Editor";
			Name = "FilterEditorForm";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new System.Drawing.Size(320, 150);
			KeyPreview = true;

			unitGroup.Text = "Unit Effectivity";
			unitGroup.SetBounds(8, 8, 304, 96);
			unitOptions.Name = "unitOptions";
			unitOptions.DropDownStyle = ComboBoxStyle.DropDownList;
			unitOptions.SetBounds(8, 20, 120, 21);
			unitFrom.Name = "unitFrom";
			unitFrom.SetBounds(8, 50, 120, 21);
			unitTo.Name = "unitTo";
			unitTo.SetBounds(140, 50, 120, 21);
			unitPattern.SetBounds(140, 20, 150, 21);
			unitGroup.Controls.AddRange(new Control[] { unitOptions, unitFrom, unitTo, unitPattern });

			okButton.Name = "okButton";
			okButton.Text = "OK";
			okButton.SetBounds(150, 116, 75, 23);
			okButton.DialogResult = DialogResult.OK;
			cancelButton.Name = "cancelButton";
			cancelButton.Text = "Cancel";
			cancelButton.SetBounds(236, 116, 75, 23);
			cancelButton.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { unitGroup, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;

			logic = new FilterEditorLogic(filter);
			unitLogic = logic.SetUnitFilterUI(this);
			unitOptions.SelectedIndexChanged += delegate { unitLogic.OptionChanged(); };
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
				logic.ApplyChanges();
			else
				logic.CancelChanges();
			base.OnFormClosed(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1 && helpProvider != null)
				helpProvider.OpenHelp(HelpContext);
			base.OnKeyDown(e);
		}

		#region IUnitFilterUI Members

		public bool Disabled
		{
			get { return !unitGroup.Enabled; }
			set { unitGroup.Enabled = !value; }
		}

		public int UnitFilterOptionsIndex
		{
			get { return unitOptions.SelectedIndex; }
			set { unitOptions.SelectedIndex = value; }
		}

		public string UnitFrom
		{
			get { return unitFrom.Text; }
			set { unitFrom.Text = value; }
		}

		public string UnitTo
		{
			get { return unitTo.Text; }
			set { unitTo.Text = value; }
		}

		public void SetUnitEffectivityPattern(string value)
		{
			unitPattern.Text = value;
		}

		public void SetUnitOptions(string[] options)
		{
			unitOptions.Items.Clear();
			unitOptions.Items.AddRange(options);
		}

		public void EnableUnitOptions(bool enable)
		{
			unitOptions.Enabled = enable;
		}

		public void EnableUnitFrom(bool enable)
		{
			unitFrom.Enabled = enable;
		}

		public void EnableUnitTo(bool enable)
		{
			unitTo.Enabled = enable;
		}

		#endregion
	}
}
