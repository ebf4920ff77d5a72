// The batch converter's window (missing from the checkout; written from 019's Main): the files of the batch
// with their state, a button to add files and one to convert them.
using System;
using System.Windows.Forms;

namespace JalvoVan.Std.XCAD.BatchConverter.UI
{
    public interface IBatchConverterUI
    {
        event EventHandler<FilesEventArgs> FilesAdded;
        event EventHandler ConvertRequested;
        void SetConverter(string name);
        void ShowFile(string file, string state);
        void ShowMessage(string message);
    }

    public class FilesEventArgs : EventArgs
    {
        public FilesEventArgs(string[] files) { Files = files; }
        public string[] Files { get; private set; }
    }

    public class BatchConverterUI : Form, IBatchConverterUI
    {
        public readonly ListView FileList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        public readonly Button AddButton = new Button { Text = "Add files...", AutoSize = true };
        public readonly Button ConvertButton = new Button { Text = "Convert", AutoSize = true };
        readonly Label converter = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };

        public event EventHandler<FilesEventArgs> FilesAdded;
        public event EventHandler ConvertRequested;

        public BatchConverterUI()
        {
            Text = "xCAD Batch Converter";
            Size = new System.Drawing.Size(640, 400);
            FileList.Columns.Add("File", 420);
            FileList.Columns.Add("State", 180);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            buttons.Controls.AddRange(new Control[] { AddButton, ConvertButton, converter });
            Controls.Add(FileList);
            Controls.Add(buttons);
            AddButton.Click += delegate
            {
                using (OpenFileDialog dialog = new OpenFileDialog { Multiselect = true, Filter = "CAD files (*.dwg;*.dxf)|*.dwg;*.dxf|All files|*.*" })
                    if (dialog.ShowDialog(this) == DialogResult.OK) AddFiles(dialog.FileNames);
            };
            ConvertButton.Click += delegate { if (ConvertRequested != null) ConvertRequested(this, EventArgs.Empty); };
        }

        public void AddFiles(string[] files)
        {
            if (FilesAdded != null) FilesAdded(this, new FilesEventArgs(files));
        }

        public void SetConverter(string name) { converter.Text = "Converter: " + name; }

        /// <summary>Lists the file, or updates its state when it is listed.</summary>
        public void ShowFile(string file, string state)
        {
            ListViewItem item = FileList.Items.ContainsKey(file) ? FileList.Items[file] : FileList.Items.Add(file, file, 0);
            if (item.SubItems.Count < 2) item.SubItems.Add(state); else item.SubItems[1].Text = state;
        }

        public void ShowMessage(string message) { MessageBox.Show(this, message, Text); }
    }
}
