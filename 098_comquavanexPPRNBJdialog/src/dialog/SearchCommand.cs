using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.query.filter;
using com.quavanex.PPRNBbase.server;
using com.quavanex.PPRNBJdialog.component;
using com.quavanex.PPRNBregistry.services.persistency.query;
using com.quavanex.PPRNBregistry.services.query;

namespace com.quavanex.PPRNBJdialog.dialog
{
	/// <summary>
	/// The navigator's search: the text to search for, whose drop-down proposes the session user's
	/// saved queries (PPRQUERY) that begin with the typed text, and Save, which saves the text as a
	/// query of that user on the first adapter that supports the QuickSearch widget. Without a user
	/// (no sign-in) nothing is proposed or saved.
	/// </summary>
	public class SearchCommand : CATFrame
	{
		public CATComboBoxExt combo;
		public CATButton save;

		public SearchCommand(CATDialog iParent, string iName) : base(iParent, iName)
		{
			combo = new CATComboBoxExt(this, "find");
			combo.addCallback(combo.getDropDownActivatedNotification(), this, "onDropDown", null);
			save = new CATButton(this, "save");
			save.setTitle("Save query");
			save.addCallback(save.getButtonActivatedNotification(), this, "onSave", null);
			setConstraints(combo, new GC(0, 0, 1, 1, 0, 0));
			setConstraints(save, new GC(0, 1, 1, 1, 0, 0));
		}

		public virtual void onDropDown(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			java.util.Vector found = new java.util.Vector();
			if (getSession().getUser() != null)
			{
				PPRTextFilterServices filter = new PPRTextFilterServices();
				filter.setFilter(combo.getText() + "*");
				java.util.Vector queries = PPRSettingQuery.getPersistencyQueryManager(getSession()).getPersistencyQueryListFor(getSession());
				for (int i = 0; i < queries.size(); i++)
				{
					PPRCriteria criteria = ((PPRPersistencyQuery)queries.elementAt(i)).getCriteria();
					string text = criteria == null ? null : criteria.getSearchString();
					if (text != null && filter.matchFilter(text) && !found.contains(text))
						found.addElement(text);
				}
			}
			string[] items = new string[found.size()];
			found.copyInto(items);
			combo.setItems(items);
		}

		public virtual void onSave(CATDialog iDialog, CATNotification iNotification, object iData)
		{
			CATSession session = getSession();
			string[] adapters = ((CATPPRNavServer)CATServerManager.getServer(session.getEnv(), "CATPPRNavigator")).getAdaptersSupportingAccessWidget(session, "QuickSearch").getInternalNames();
			// Queries belong to the session's user: without one (no sign-in) nothing is saved.
			// The field's value is the combo's selection; its text is what the drop-down was asked for.
			string text = combo.getSelection();
			if (session.getUser() == null || adapters.Length == 0 || text == null || text.Length == 0)
				return;
			PPRCriteria criteria = new PPRCriteria(PPRCriteria.SIMPLE);
			criteria.setAdapter(adapters[0]);
			criteria.setSearchString(text);
			PPRSettingQuery.getPersistencyQueryManager(session).store(new PPRPersistencyQuery(session, adapters[0], text, criteria, false));
		}
	}
}
