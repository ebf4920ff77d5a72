/*
 * Maps saved queries to the PPRQUERY table. The static constructor defines the columns once,
 * doStore writes one row per query and doDelete removes rows by Id. criteriaBytes also serves the
 * select-under store, so both tables hold criteria in the same form.
 */
using System;
using com.quavanex.catjsystem.catjsypersistency;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.PPRNBbase.query;

namespace com.quavanex.PPRNBregistry.services.persistency.query
{
	public partial class PPRPersistencyQuery
	{
		static PPRPersistencyQuery()
		{
			_staticTable = new CATTable("PPRQUERY", new CATColumn[] {
				new CATColumnString("Id", 64), new CATColumnString("Username", 128), new CATColumnString("AdapterID", 128),
				new CATColumnInteger("Querytype"), new CATColumnString("Shared", 8), new CATColumnString("Queryname", 256),
				new CATColumnBlob("Value") });
		}

		/// <summary>Inserts this query, its criteria as XML text (platform encoding, as it is read back).</summary>
		public virtual void doStore(string iConnection)
		{
			CATRow row = new CATRow(_staticTable);
			row.set("Id", _id);
			row.set("Username", _username);
			row.set("AdapterID", _adapterId);
			// Querytype comes from getQueryType, not a field. Shared is stored as the text "true"
			// or "false", which fits the 8-character string column.
			row.set("Querytype", getQueryType());
			row.set("Shared", _isShared ? "true" : "false");
			row.set("Queryname", _queryName);
			row.set("Value", criteriaBytes(_criteria));
			CATPersistencyManager.getConnection(iConnection).insert(_staticTable, row);
		}

		public static void doDelete(string iId, string iConnection)
		{
			CATPersistencyManager.getConnection(iConnection).delete(_staticTable, new string[] { "Id" }, null, new object[] { iId });
		}

		/// <summary>The XML of a criteria (Criteria element with its Condition, Context, Sort and Filter children).</summary>
		internal static sbyte[] criteriaBytes(PPRCriteria iCriteria)
		{
			if (iCriteria == null)
				return null;
			CATXmlApplication app = new CATXmlApplication();
			// Each element name is registered with its type so that getXml writes the criteria and
			// its children under those names.
			app.register("Criteria", typeof(PPRCriteria));
			app.register("Condition", typeof(PPRCriteriaCondition));
			app.register("Context", typeof(PPRCriteriaContext));
			app.register("Sort", typeof(PPRCriteriaSort));
			app.register("Filter", typeof(PPRCriteriaFilter));
			byte[] bytes = System.Text.Encoding.Default.GetBytes(app.getXml(iCriteria, false));
			// The cast reinterprets the byte array as signed bytes without copying, so a byte of
			// 195 reads as -61.
			return (sbyte[])(Array)bytes;
		}
	}
}
