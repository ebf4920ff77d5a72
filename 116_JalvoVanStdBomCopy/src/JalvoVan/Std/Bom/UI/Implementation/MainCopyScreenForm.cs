using System.Windows.Forms;
using JalvoVan.Std.Bom.Copy.Interfaces;

namespace JalvoVan.Std.Bom.UI.Implementation
{
	/// <summary>
	/// The main screen of the BOM copy program: the copy's progress, the lines of its report
	/// (what was copied, the errors) and the choice to show the result in the BOM editor.
	/// </summary>
	public class MainCopyScreenForm : Form, IProgressIndicationUI, IShowResultsUI
	{
		private readonly ProgressBar progress = new ProgressBar();
		private readonly ListBox report = new ListBox();
		private readonly CheckBox showResults = new CheckBox();

		public event ShowResultsInBomEditorHandler onShowResultsValueChanged;

		public MainCopyScreenForm()
		{
			Text = "BOM Copy";
			ClientSize = new System.Drawing.Size(400, 260);
			progress.SetBounds(8, 8, 384, 20);
			report.Name = "report";
			report.SetBounds(8, 36, 384, 180);
			showResults.Text = "Show results in BOM editor";
			showResults.SetBounds(8, 224, 384, 24);
			showResults.CheckedChanged += delegate { if (onShowResultsValueChanged != null) onShowResultsValueChanged(); };
			Controls.AddRange(new Control[] { progress, report, showResults });
		}

		/// <summary>The lines shown in the report list.</summary>
		public ListBox.ObjectCollection ReportLines
		{
			get { return report.Items; }
		}

		public void StartProgressIndication()
		{
			progress.Value = 0;
			progress.Visible = true;
		}

		public void Increment(int copy)
		{
			progress.Value = System.Math.Min(progress.Maximum, progress.Value + copy);
		}

		public void IncrementUntill(int copy)
		{
			progress.Value = System.Math.Min(progress.Maximum, System.Math.Max(progress.Value, copy));
		}

		public void CloseProgressIndication()
		{
			progress.Visible = false;
		}

		public void SetShowResultsVisibilty(bool visibility)
		{
			showResults.Visible = visibility;
		}

		public void SetShowResultsEnabling(bool isEnabled)
		{
			showResults.Enabled = isEnabled;
		}

		public void SetShowResultsValue(bool value)
		{
			showResults.Checked = value;
		}
	}
}
