/*
 * Keeps action rows in the order they were added, with a cursor _current that starts before the
 * first row at -1. add appends a row, fetch moves the cursor to a valid index, getRow reads the
 * row under the cursor, and getSubMenuIndex lists the positions of the rows whose action path
 * matches.
 */
namespace com.quavanex.PPRNBregistry.action.defaultkit
{
	using com.quavanex.PPRNBregistry.action.interfaces;

	/// <summary>The custom actions found for a selection, one row (adapter, action) each, read by fetch then getRow.</summary>
	public partial class ActionRepSet
	{
		private java.util.Vector _rows = new java.util.Vector();
		private int _current = -1;

		public virtual void add(string iAdapterID, ActionRepIF iRep)
		{
			_rows.addElement(new ActionRow(iAdapterID, iRep));
		}

		public virtual int getRowCount()
		{
			return _rows.size();
		}

		public virtual bool fetch(int iIndex)
		{
			// An index out of range returns false and leaves the cursor where it was.
			if (iIndex < 0 || iIndex >= _rows.size())
				return false;
			_current = iIndex;
			return true;
		}

		public virtual object getRow()
		{
			// Null until a fetch succeeds.
			return _current < 0 ? null : _rows.elementAt(_current);
		}

		/// <summary>The indexes of the actions in the submenu iPath.</summary>
		public virtual int[] getSubMenuIndex(string iPath)
		{
			java.util.Vector v = new java.util.Vector();
			for (int i = 0; i < _rows.size(); i++)
				if (iPath != null && iPath.Equals(((ActionRow)_rows.elementAt(i)).getRep().getPath()))
					v.addElement(i);
			int[] r = new int[v.size()];
			for (int i = 0; i < r.Length; i++)
				r[i] = (int)v.elementAt(i);
			return r;
		}
	}

	/// <summary>
	/// Pairs an action with the ID of the adapter that offered it.
	/// </summary>
	public class ActionRow
	{
		private string _adapterID;
		private ActionRepIF _rep;

		public ActionRow(string iAdapterID, ActionRepIF iRep)
		{
			_adapterID = iAdapterID;
			_rep = iRep;
		}

		public virtual string getAdapterID() { return _adapterID; }
		public virtual ActionRepIF getRep() { return _rep; }
	}
}
