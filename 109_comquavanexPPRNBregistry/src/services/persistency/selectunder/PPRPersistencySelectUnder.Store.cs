/*
 * Maps saved select-under selections to the PPRSELECTUNDER table. It has the same column layout as
 * PPRQUERY apart from the type and name columns. doStore writes one row and doDelete removes rows
 * by Id.
 */
using com.quavanex.catjsystem.catjsypersistency;
using com.quavanex.PPRNBregistry.services.persistency.query;

namespace com.quavanex.PPRNBregistry.services.persistency.selectunder
{
	public partial class PPRPersistencySelectUnder
	{
		static PPRPersistencySelectUnder()
		{
			_staticTable = new CATTable("PPRSELECTUNDER", new CATColumn[] {
				new CATColumnString("Id", 64), new CATColumnString("Username", 128), new CATColumnString("AdapterID", 128),
				new CATColumnInteger("CriterType"), new CATColumnString("Shared", 8), new CATColumnString("Selname", 256),
				new CATColumnBlob("Value") });
		}

		/// <summary>Inserts this selection, its criteria as XML text (platform encoding, as it is read back).</summary>
		public virtual void doStore(System.String iConnection)
		{
			CATRow row = new CATRow(_staticTable);
			row.set("Id", _id);
			row.set("Username", _username);
			row.set("AdapterID", _adapterId);
			// -1 marks a selection without criteria; otherwise the criteria's search type is
			// stored.
			row.set("CriterType", _criteria != null ? _criteria.getSearchType() : -1);
			row.set("Shared", _isShared ? "true" : "false");
			row.set("Selname", _selectionName);
			// The criteria go through the query store's serialiser, so a null criteria leaves
			// Value null and both tables read back the same way.
			row.set("Value", PPRPersistencyQuery.criteriaBytes(_criteria));
			CATPersistencyManager.getConnection(iConnection).insert(_staticTable, row);
		}

		public static void doDelete(System.String iId, System.String iConnection)
		{
			CATPersistencyManager.getConnection(iConnection).delete(_staticTable, new string[] { "Id" }, null, new object[] { iId });
		}
	}
}
