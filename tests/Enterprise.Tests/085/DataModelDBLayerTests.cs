/*
 * Drives DataModelDBLayer over a session whose SQL goes to Catalog, which keeps sets of type and
 * function names. Layer builds that session for a given database type with two structure classes,
 * 42 and 7, and one normal class, then initializes the layer on it. The tests compare the
 * statements Catalog recorded, and the names left in its sets, after create, recreate, delete and
 * a failing drop.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Jalvovan.Std.Applications.DataModelDesign.DBLayer;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using Xunit;

namespace Enterprise.Tests.Part085
{
    // The database is a host: Oracle and SQL Server are not at hand, so the PLM connection's statements go to
    // this catalog of type and function names, which answers the layer's catalog selects and records its DDL.
    class Catalog
    {
        /// <summary>
        /// Statements records every non-select statement in order, including one that then fails;
        /// Types and Functions are sorted, so assertions compare them in name order.
        /// </summary>
        public readonly List<string> Statements = new List<string>();
        public readonly SortedSet<string> Types = new SortedSet<string>(), Functions = new SortedSet<string>();
        /// <summary>
        /// A statement equal to FailOn is recorded and then throws a COMException, leaving the sets
        /// unchanged.
        /// </summary>
        public string FailOn;

        public SmRecordList Run(string sql, ISmRecordList parameters)
        {
            // A select is answered with one NAME column: type names if the SQL mentions
            // USER_TYPES, otherwise function names; the parameters are not read.
            if (sql.StartsWith("select"))
            {
                var list = (SmRecordList)new SmRecordListClass();
                list.AddHeader("NAME", 30, SmDataTypesEnum.SM_DT_STRING);
                foreach (var n in sql.Contains("USER_TYPES") ? Types : Functions) list.set_ValueAsString("NAME", list.AddRecord(), n);
                return list;
            }
            Statements.Add(sql);
            if (sql == FailOn) throw new COMException("ORA-02303: cannot drop or replace a type with type or table dependents");
            // The statement is split into at most four parts on spaces, line breaks and '('. For
            // example "create function TDM_GET_HIER_TREE_00042 (..." gives "create", "function"
            // and the name. Any kind other than "type" counts as a function, and any verb other
            // than "create" removes the name.
            string[] w = sql.Split(new[] { ' ', '\n', '\r', '(' }, 4);
            var set = w[1] == "type" ? Types : Functions;
            if (w[0] == "create") set.Add(w[2]); else set.Remove(w[2]);
            return null;
        }
    }

    public class DataModelDBLayerTests
    {
        static IDataModelDBLayer Layer(int databaseType, Catalog catalog)
        {
            var engine = new SmEngineClass();
            engine.DatabaseList.Add(new SmDatabaseClass { Alias = "PLM", Password = "", DatabaseType = databaseType });
            // SqlHandler sends the session's SQL to the catalog; the tests show database type 2
            // getting types and functions, and type 1 only functions.
            var session = new SmSessionClass { SqlHandler = catalog.Run };
            session.Init(engine, "DMD", "");
            session.OpenDatabaseConnection("PLM", "", false);
            // Only the structure classes get a hierarchy function, named from the class id padded
            // to five digits: 42 gives TDM_GET_HIER_TREE_00042 and 7 gives _00007, while class 43
            // gets none.
            session.MetaInfoObject.DefineClass(42, "Project Tree", "TN_PROJECT_TREE", ClassTypeEnum.ClassStructure);
            session.MetaInfoObject.DefineClass(43, "Document", "TN_DOCUMENT", ClassTypeEnum.SM_CLASS_NORMAL);
            session.MetaInfoObject.DefineClass(7, "Folder Tree", "TN_FOLDER_TREE", ClassTypeEnum.ClassStructure);
            var layer = new DataModelDBLayer();
            layer.InitForJalvoVanSession(session);
            return layer;
        }

        [Fact]
        public void OracleObjectsAreCreatedRecreatedAndDeleted()
        {
            var db = new Catalog();
            // CUSTOMER_FUNC is not one of the layer's objects, so it must survive both recreate
            // and delete.
            db.Functions.Add("CUSTOMER_FUNC");
            var layer = Layer(2, db);

            layer.CreateDBObjects(DBObjectKinds.All);
            Assert.Equal(new[] { "TDM_OBJECT_ID_RECORD", "TDM_OBJECT_ID_TABLE" }, db.Types);
            Assert.Equal(new[] { "CUSTOMER_FUNC", "TDM_GET_HIER_TREE_00007", "TDM_GET_HIER_TREE_00042" }, db.Functions);
            Assert.Equal("create type TDM_OBJECT_ID_RECORD as object (OBJECT_ID NUMBER(10, 0))", db.Statements[0]);
            Assert.Equal("create type TDM_OBJECT_ID_TABLE as table of TDM_OBJECT_ID_RECORD", db.Statements[1]);
            string tree42 = db.Statements.Single(s => s.StartsWith("create function TDM_GET_HIER_TREE_00042"));
            Assert.Contains("return TDM_OBJECT_ID_TABLE", tree42);
            Assert.Contains("select TDM_OBJECT_ID_RECORD(OBJECT_ID2) bulk collect into RESULT\n    from TN_PROJECT_TREE", tree42.Replace("\r", ""));

            // Recreate drops the product's functions, then the table type before the record type, and creates again.
            db.Statements.Clear();
            layer.RecreateDBObjects(DBObjectKinds.All);
            // The two function drops may come in either order, so the sort moves them ahead of the
            // type drops. The table type must be dropped before the record type it is built on,
            // and four creates follow, making eight statements.
            Assert.Equal(new[] { "drop function TDM_GET_HIER_TREE_00007", "drop function TDM_GET_HIER_TREE_00042", "drop type TDM_OBJECT_ID_TABLE", "drop type TDM_OBJECT_ID_RECORD" },
                db.Statements.Take(4).OrderBy(s => s.StartsWith("drop type")).ToArray());
            Assert.Equal(8, db.Statements.Count);

            // Deleting removes both types and only the layer's own functions, leaving
            // CUSTOMER_FUNC.
            layer.DeleteDBObjects(DBObjectKinds.All, DBObjectSchemaTypes.Jalvovan);
            Assert.Empty(db.Types);
            Assert.Equal(new[] { "CUSTOMER_FUNC" }, db.Functions);
        }

        [Fact]
        public void SqlServerGetsOnlyTheFunctions()
        {
            var db = new Catalog();
            // Database type 1 gets no types, only the two structure functions, each taking
            // @ROOT_ID and selecting the children from its tree table.
            Layer(1, db).CreateDBObjects(DBObjectKinds.All);
            Assert.Empty(db.Types);
            Assert.Equal(2, db.Statements.Count);
            Assert.StartsWith("create function TDM_GET_HIER_TREE_00007 (@ROOT_ID int)", db.Statements[0]);
            Assert.Contains("select OBJECT_ID2 from TN_FOLDER_TREE where OBJECT_ID1 = @ROOT_ID", db.Statements[0]);
        }

        [Fact]
        public void AFailedDropIsRetriedOnceThenReported()
        {
            var db = new Catalog();
            var layer = Layer(2, db);
            layer.CreateDBObjects(DBObjectKinds.All);
            // The drop of function 00042 now fails every time. The layer retries it once, so it is
            // recorded twice, then throws DBOperationFailedException, and the function stays in
            // the catalog.
            db.FailOn = "drop function TDM_GET_HIER_TREE_00042";
            db.Statements.Clear();
            Assert.Throws<DBOperationFailedException>(() => layer.RecreateDBObjects(DBObjectKinds.All));
            Assert.Equal(2, db.Statements.Count(s => s == db.FailOn));
            Assert.Contains("TDM_GET_HIER_TREE_00042", db.Functions);
        }
    }
}
