/*
 * Drives the modal filter editor and checks what it writes back into a one-record filter list with
 * unit effectivity start and end columns. ShowEditor starts a timer before the modal call; its
 * ticks find the open editor form by name and hand it to the test's action, which edits controls
 * and closes the dialog with OK or Cancel. The constructor initializes the helper with the
 * session, class 12 and that record list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Jalvovan.Std.FilterEditor;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using Xunit;

namespace Enterprise.Tests.Part020
{
    /// <summary>The PLM client's part: Init with its session, class and filter record list, then ShowEditor; the user's part runs on a timer in the dialog's loop.</summary>
    public class FilterEditorHelperTests
    {
        private readonly SmSessionClass session = new SmSessionClass();
        private readonly SmRecordListClass filterRecord = new SmRecordListClass();
        private readonly IFilterEditorHelper helper = new FilterEditorHelper();

        public FilterEditorHelperTests()
        {
            session.MetaInfoObject.DefineClass(12, "Part", "PART", ClassTypeEnum.ClassType_SuperClass);
            filterRecord.AddHeader("TDM_UNIT_EFFECTIVITY_START", 20, SmDataTypesEnum.SM_DATATYPE_STRING);
            filterRecord.AddHeader("TDM_UNIT_EFFECTIVITY_END", 20, SmDataTypesEnum.SM_DATATYPE_STRING);
            filterRecord.AddRecord();
            helper.Init(session, session.MetaInfo.get_SmClass(12), filterRecord);
        }

        private bool ShowEditor(Action<Form> user)
        {
            // A WinForms timer is needed because ShowEditor blocks; its Tick runs on the UI thread
            // inside the modal loop, where the controls can be touched.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form editor = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "FilterEditorForm");
                if (editor == null)
                    return;
                // The timer stops before the action runs, so a later tick cannot run the action a
                // second time.
                timer.Stop();
                user(editor);
            };
            timer.Start();
            // Disposing in finally stops the timer even when the dialog closes before the form was
            // ever found.
            try { return helper.ShowEditor(); }
            finally { timer.Dispose(); }
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Child controls are searched recursively and the first match is taken; an unknown
            // name throws IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void TheUsersUnitRangeIsWrittenToTheFilterRecord()
        {
            string[] shown = null;
            bool changed = ShowEditor(editor =>
            {
                ComboBox options = Find<ComboBox>(editor, "unitOptions");
                shown = new[] { options.Text, Find<TextBox>(editor, "unitFrom").Enabled.ToString() };
                // The range entered below is saved only under index 1, while index 0, No Filter,
                // starts with the boxes disabled.
                options.SelectedIndex = 1;
                Find<TextBox>(editor, "unitFrom").Text = "100";
                Find<TextBox>(editor, "unitTo").Text = "250";
                Find<Button>(editor, "okButton").PerformClick();
            });

            Assert.Equal(new[] { "No Filter", "False" }, shown);
            Assert.True(changed);
            Assert.Equal("100", filterRecord.get_ValueAsString("TDM_UNIT_EFFECTIVITY_START", 0));
            Assert.Equal("250", filterRecord.get_ValueAsString("TDM_UNIT_EFFECTIVITY_END", 0));
        }

        [Fact]
        public void ChoosingNoFilterClearsASavedRangeAndCancelKeepsIt()
        {
            filterRecord.set_ValueAsString("TDM_UNIT_EFFECTIVITY_START", 0, "5");
            filterRecord.set_ValueAsString("TDM_UNIT_EFFECTIVITY_END", 0, "9");

            Assert.False(ShowEditor(editor =>
            {
                Find<ComboBox>(editor, "unitOptions").SelectedIndex = 0;
                // Cancel returns false and leaves the record as it was, even though No Filter was
                // chosen.
                Find<Button>(editor, "cancelButton").PerformClick();
            }));
            Assert.Equal("5", filterRecord.get_ValueAsString("TDM_UNIT_EFFECTIVITY_START", 0));

            string from = null;
            Assert.True(ShowEditor(editor =>
            {
                from = Find<TextBox>(editor, "unitFrom").Text;
                Find<ComboBox>(editor, "unitOptions").SelectedIndex = 0;
                Find<Button>(editor, "okButton").PerformClick();
            }));
            // The editor opened with the saved start value, and choosing No Filter with OK empties
            // both columns.
            Assert.Equal("5", from);
            Assert.Equal("", filterRecord.get_ValueAsString("TDM_UNIT_EFFECTIVITY_START", 0));
            Assert.Equal("", filterRecord.get_ValueAsString("TDM_UNIT_EFFECTIVITY_END", 0));
        }
    }
}
