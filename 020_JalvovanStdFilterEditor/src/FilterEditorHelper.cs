using System.Runtime.InteropServices;
using System.Windows.Forms;
using JalvoVan.Std.Filters;
using JalvoVan.Std.Filters.JalvoVan;
using JalvoVan.Std.Filters.UI;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace Jalvovan.Std.FilterEditor
{
	/// <summary>
	/// The class the PLM client creates for IFilterEditorHelper: Init hands it the session, the
	/// super class and the record list of the filter (row 0: TDM_UNIT_EFFECTIVITY_START/END);
	/// ShowEditor opens the filter editor and, on OK, writes the edited filter back to the record
	/// list. True when the user changed the filter.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("3B7F0A62-52D4-4C1B-9E0C-6A1F1D8E2B40")]
	[ProgId("Jalvovan.Std.FilterEditor.FilterEditorHelper")]
	public class FilterEditorHelper : IFilterEditorHelper
	{
		private ISmSession smSession;
		private ISmClass superClass;
		private ISmRecordList filterRecordList;

		public void Init(ISmSession smSession, ISmClass superClass, ISmRecordList filterRecordList)
		{
			this.smSession = smSession;
			this.superClass = superClass;
			this.filterRecordList = filterRecordList;
		}

		public bool ShowEditor()
		{
			UnitFilterDefinition unitFilter = new UnitFilterDefinition(filterRecordList, null);
			Filter filter = new Filter();
			filter.Add(unitFilter);
			using (FilterEditorForm form = new FilterEditorForm(filter, new JalvoVanFilterEditroHelpProvider(smSession)))
			{
				if (form.ShowDialog() != DialogResult.OK || !unitFilter.FilterChanged)
					return false;
			}
			unitFilter.ApplyChanges();
			return true;
		}
	}
}
