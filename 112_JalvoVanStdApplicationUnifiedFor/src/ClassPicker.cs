// The form designer's class picker (missing from the checkout; written from the GUI's callers): a dialog
// listing PLM classes, one or several to pick; the last pick stays selected until ClearSelection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.Logic
{
    /// <summary>
    /// Pairs a class id with its name. ToString returns the name, which is what the list box shows
    /// for each item.
    /// </summary>
    public class ClassInfo
    {
        public ClassInfo(short id, string name) { Id = id; Name = name; }
        public short Id { get; private set; }
        public string Name { get; private set; }
        public override string ToString() { return Name; }
    }

    public delegate void ClassPickerEventHandler();

    /// <summary>
    /// Shows a modal list of classes sorted by name. It remembers the ids of the last confirmed
    /// pick so those classes start selected the next time the dialog opens.
    /// </summary>
    public class ClassPicker
    {
        readonly ISmSession session;
        readonly IWin32Window owner;
        /// <summary>
        /// Ids of the last pick. They are replaced only when the dialog ends with OK and at least
        /// one class selected, and emptied by ClearSelection.
        /// </summary>
        List<short> selection = new List<short>();

        /// <summary>
        /// Raised before and after the class list is read, not around the dialog itself. Either may
        /// have no handler.
        /// </summary>
        public event ClassPickerEventHandler LoadingClasses;
        public event ClassPickerEventHandler LoadCompleted;

        public ClassPicker(ISmSession session, IWin32Window owner)
        {
            this.session = session;
            this.owner = owner;
        }

        public void ClearSelection() { selection.Clear(); }

        public List<ClassInfo> ShowAllClassesWithFilterClasses(ISmClasses filter, bool multiSelect, string caption)
        {
            return ShowAllClassesWithFilterClasses(filter, multiSelect, null, caption);
        }

        /// <summary>Lists the classes of the filter (all classes without one); null when cancelled.</summary>
        public List<ClassInfo> ShowAllClassesWithFilterClasses(ISmClasses filter, bool multiSelect, string info, string caption)
        {
            // A null filter falls back to every class in the session's meta information;
            // ShowClasses has no such fallback.
            return Show(filter ?? session.MetaInfo.SmAllClasses, multiSelect, info, caption);
        }

        public List<ClassInfo> ShowClasses(ISmClasses classes, bool multiSelect, string caption)
        {
            return Show(classes, multiSelect, null, caption);
        }

        List<ClassInfo> Show(ISmClasses classes, bool multiSelect, string info, string caption)
        {
            if (LoadingClasses != null) LoadingClasses();
            List<ClassInfo> all = new List<ClassInfo>();
            for (int i = 0; i < classes.Count; i++)
                all.Add(new ClassInfo(classes[i].ClassId, classes[i].Name));
            // Sorting is culture-aware and ignores case.
            all.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase));
            if (LoadCompleted != null) LoadCompleted();

            using (Form form = new Form())
            {
                ListBox list = new ListBox { Name = "Classes", Dock = DockStyle.Fill, IntegralHeight = false,
                    SelectionMode = multiSelect ? SelectionMode.MultiExtended : SelectionMode.One };
                list.Items.AddRange(all.ToArray());
                // Earlier picks are preselected by id, so a class that is still listed keeps its
                // selection.
                foreach (ClassInfo c in all.Where(c => selection.Contains(c.Id)))
                    list.SelectedItems.Add(c);
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                Button ok = new Button { Text = "OK", Name = "OK", DialogResult = DialogResult.OK };
                // With right-to-left flow, Cancel sits at the right edge and OK to its left.
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                // The list is added first, so WinForms docking lays it out last and it fills the
                // space left by the optional top label and the bottom buttons.
                form.Controls.Add(list);
                if (!string.IsNullOrEmpty(info))
                    form.Controls.Add(new Label { Text = info, Dock = DockStyle.Top, Height = 32 });
                form.Controls.Add(buttons);
                form.Text = caption;
                form.Name = "ClassPicker";
                form.ClientSize = new System.Drawing.Size(320, 400);
                form.StartPosition = FormStartPosition.CenterParent;
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Double-clicking an item closes the dialog as OK.
                list.DoubleClick += delegate { if (list.SelectedItem != null) form.DialogResult = DialogResult.OK; };
                // Cancel, closing the window, or OK with nothing selected returns null and leaves
                // the remembered selection unchanged.
                if (form.ShowDialog(owner) != DialogResult.OK || list.SelectedItems.Count == 0)
                    return null;
                // Picked classes come back in list order, which is sorted by name.
                List<ClassInfo> picked = list.SelectedItems.Cast<ClassInfo>().ToList();
                selection = picked.Select(c => c.Id).ToList();
                return picked;
            }
        }
    }
}
