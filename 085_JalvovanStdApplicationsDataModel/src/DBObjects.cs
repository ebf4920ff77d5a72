/*
 * Base for a container of database objects of one kind. Its sub-object list is filled, the first
 * time it is needed, from the catalog query given by GetSubObjectsSelectStmt. The list grows as
 * CreateInDB runs create statements from the definitions and shrinks as DeleteFromDB drops
 * objects; Clear empties it and forces a new load. Sub-objects come from CreateSubObject, named
 * either by the first column of a query row or by a create statement's key.
 */
namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    using System.Collections.Generic;
    using JalvoVan.Std.Constants.BFCOMPUB;
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;
    using JalvoVan.Std.Interop.JalvoVan.SmRecList;

    internal abstract class DBObjects : DBObject
    {
        ModelObjects<DBObject> subObjects;

        internal DBObjects(string name, BaseModel model, ModelObject owner)
            : base(name, model, owner)
        {
            this.subObjects = new ModelObjects<DBObject>(model, owner);
        }

        protected abstract DBObject CreateSubObject(string subObjectName);

        /// <summary>
        /// Drops the sub-objects in the chosen schema rather than the container itself, and returns
        /// true when nothing failed. When isIgnoreExceptions is set, a per-object exception counts
        /// as one failure; otherwise it is rethrown. An empty list returns true at once.
        /// </summary>
        internal override bool DeleteFromDB(DBObjectSchemaTypes dbObjectSchemaType,
            bool isIgnoreExceptions, bool isToCheckDependencies, out int numOfNotDeleted)
        {
            // The list is loaded before it is read, so a container that was never loaded drops
            // what the catalog holds.
            LoadIfNeededFromDB();

            Dictionary<string, DBObject> allDBObjects = this.SubObjects.ModelObjectList;
            numOfNotDeleted = 0;
            if (allDBObjects.Count == 0)
            {
                return true;
            }

            List<string> keysOfSucceeded = new List<string>();
            foreach (var pair in allDBObjects)
            {
                DBObject currDBObject = pair.Value;
                if (currDBObject.GetIsBelongsToSchema(dbObjectSchemaType))
                {
                    bool succeeded = true;
                    int numOfFailures = 0;
                    try
                    {
                        succeeded = currDBObject.DeleteFromDB(dbObjectSchemaType,
                            isIgnoreExceptions, isToCheckDependencies, out numOfFailures);
                    }
                    catch
                    {
                        if (isIgnoreExceptions)
                        {
                            succeeded = false;
                            numOfFailures = 1;
                        }
                        else
                        {
                            throw;
                        }
                    }

                    if (succeeded)
                    {
                        keysOfSucceeded.Add(pair.Key);
                    }
                    else
                    {
                        numOfNotDeleted += numOfFailures;
                    }
                }
            }

            // Keys are removed after the loop because changing a Dictionary while enumerating it
            // throws; objects that failed stay in the list.
            foreach (var key in keysOfSucceeded)
            {
                allDBObjects.Remove(key);
            }
            return numOfNotDeleted == 0;
        }

        protected override bool IsLoadable
        {
            get
            {
                return true;
            }
        }

        protected override void LoadFromDB()
        {
            // An empty statement leaves the list untouched, yet LoadIfNeededFromDB still marks the
            // container as loaded; for example, DBUserTypes on SQL Server never queries.
            string selectStmt = GetSubObjectsSelectStmt();
            if (!string.IsNullOrEmpty(selectStmt))
            {
                this.SubObjects.Clear();
                ISmSimpleQuery query = this.DBLayer.SmSimpleQuery;
                query.SelectStatement = selectStmt;
                query.Run();
                int recordCount = query.QueryResult.RecordCount;
                if (recordCount > 0)
                {
                    SmRecordList recList = query.QueryResult;
                    for (int i = 0; i < recordCount; i++)
                    {
                        // The first column of each row gives the object name.
                        this.SubObjects.Add(CreateSubObject(recList, i));
                    }
                }
            }
        }

        internal void Clear()
        {
            this.SubObjects.Clear();
            // Resetting IsLoaded makes the next LoadIfNeededFromDB query the catalog again.
            this.IsLoaded = false;
        }

        internal void CreateInDB()
        {
            var allCreateSqls = GetAllDBObjectCreateSqls();
            foreach (var pair in allCreateSqls)
            {
                string createSql = pair.Value;
                // Each statement is committed in its own transaction, and the object is logged and
                // added under the dictionary key only after its commit.
                SmDatabaseConnection.TransactionBegin(true);
                SmDatabaseConnection.ExecSQL(createSql);
                SmDatabaseConnection.TransactionCommit();
                string dbObjectName = pair.Key;
                WriteToLog(DBObjectTypeName + " " + dbObjectName + " created in DB.");
                this.SubObjects.Add(CreateSubObject(dbObjectName));
            }
        }

        protected DBObject CreateSubObject(SmRecordList recList, int recNum)
        {
            return CreateSubObject(GetDBObjectNameFromRecList(recList, recNum));
        }

        internal DBObject FindByDBObjectDef(DBObjectDef dbObjectDef)
        {
            Dictionary<string, DBObject> allDBObjectsDict = this.SubObjects.ModelObjectList;
            foreach(var pair in allDBObjectsDict)
            {
                DBObject dbObject = pair.Value;
                // Compares by reference; reading DBObjectDef runs the lazy lookup for each
                // sub-object reached. A null argument matches the first sub-object that has no
                // definition.
                if (ReferenceEquals(dbObject.DBObjectDef, dbObjectDef))
                {
                    return dbObject;
                }
            }
            return null;
        }

        protected abstract Dictionary<string, string> GetAllDBObjectCreateSqls();

        protected static string GetDBObjectNameFromRecList(SmRecordList recList, int recNum)
        {
            return recList.get_ValueAsStringByIndex(0, recNum);
        }

        protected abstract string GetSubObjectsSelectStmt();

        protected TDM_DBIdentification DBType
        {
            get
            {
                return this.DBLayer.DBType;
            }
        }

        protected ModelObjects<DBObject> SubObjects
        {
            get
            {
                return this.subObjects;
            }
        }
    }
}
