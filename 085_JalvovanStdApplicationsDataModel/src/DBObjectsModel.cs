/*
 * Registry of the database object definitions that the application needs for the current database
 * type. The constructor keeps only the function and user-type definitions that declare the
 * session's database type, then resolves their dependencies. The DB layer then asks it for create
 * statements keyed by object name, and for the definition that reserves a given name.
 */
namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    using System.Collections.Generic;
    using JalvoVan.Std.Constants.BFCOMPUB;
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;

    internal class DBObjectsModel : NamedObject
    {
        internal const string bodyFuncGetHierTree = "TDM_GET_HIER_TREE_";
        internal const string nameUDTypeObjectIdRecord = "TDM_OBJECT_ID_RECORD";
        internal const string nameUDTypeObjectIdTable = "TDM_OBJECT_ID_TABLE";

        SmSession metaInfoSession;
        List<DBFunctionDef> dbFunctionDefs = new List<DBFunctionDef>();
        List<DBUserTypeDef> dbUserTypeDefs = new List<DBUserTypeDef>();

        internal DBObjectsModel(SmSession initialMetaInfoSession)
            : base("")
        {
            // Set before the definitions are added, because each GetIsDefinedForCurrDBType call
            // reads DBType through this session.
            this.metaInfoSession = initialMetaInfoSession;
            AddDBObjectDefIfNeeded<DBFunctionDef>(new DBFuncGetHierTreeDef(this), this.dbFunctionDefs);
            // Both user type definitions list only Oracle, so on other databases neither is added.
            AddDBObjectDefIfNeeded<DBUserTypeDef>(new DBUserTypeObjectIdRecordDef(this), this.dbUserTypeDefs);
            AddDBObjectDefIfNeeded<DBUserTypeDef>(new DBUserTypeObjectIdTableDef(this), this.dbUserTypeDefs);
            // Runs after all lists are filled, so each definition resolves against the complete
            // set.
            SetActualDependencies();
        }

        static void AddDBObjectDefsToList<T>(List<T> dbObjectDefs, List<DBObjectDef> list)
            where T : DBObjectDef
        {
            foreach (T dbObjectDef in dbObjectDefs)
            {
                list.Add(dbObjectDef);
            }
        }

        static void AddDBObjectDefIfNeeded<T>(T dbObjectDef, List<T> dbObjectDefs)
            where T : DBObjectDef
        {
            if (dbObjectDef.GetIsDefinedForCurrDBType())
            {
                dbObjectDefs.Add(dbObjectDef);
            }
        }

        internal Dictionary<string, string> GetAllDBFunctionCreateSqls()
        {
            return GetAllDBObjectCreateSqls<DBFunctionDef>(this.DBFunctionDefs);
        }

        static Dictionary<string, string> GetAllDBObjectCreateSqls<T>(List<T> dbObjects)
            where T : DBObjectDef
        {
            var result = new Dictionary<string, string>();
            foreach (T dbObject in dbObjects)
            {
                DBObjectDef dbObjectDef = dbObject;
                var createSqls = dbObjectDef.GetAllDBObjectCreateSqls();
                foreach (var pair in createSqls)
                {
                    // Dictionary.Add throws ArgumentException when two definitions produce the
                    // same object name.
                    result.Add(pair.Key, pair.Value);
                }
            }
            return result;
        }

        List<DBObjectDef> GetAllDBObjectDefs()
        {
            var result = new List<DBObjectDef>();

            // One combined list lets dependencies cross between functions and user types.
            AddDBObjectDefsToList(dbFunctionDefs, result);
            AddDBObjectDefsToList(dbUserTypeDefs, result);

            return result;
        }

        internal Dictionary<string, string> GetAllDBUserTypeCreateSqls()
        {
            return GetAllDBObjectCreateSqls<DBUserTypeDef>(this.dbUserTypeDefs);
        }

        static bool GetIsDBObjectDefined<T>(string dbObjectName, List<T> dbObjects, out T dbObjectDef)
            where T : DBObjectDef
        {
            // Returns the first definition that reserves the name; on a miss the out value is null
            // and the result is false.
            foreach (T dbObject in dbObjects)
            {
                if (dbObject.GetIsGivenNameReservedForDefinedObjects(dbObjectName))
                {
                    dbObjectDef = dbObject;
                    return true;
                }
            }
            dbObjectDef = default(T);
            return false;
        }

        internal bool GetIsDBFunctionDefined(string dbFuncName, out DBFunctionDef dbFunctionDef)
        {
            return GetIsDBObjectDefined(dbFuncName, this.DBFunctionDefs, out dbFunctionDef);
        }

        internal bool GetIsDBUserTypeDefined(string dbUserTypeDefName, out DBUserTypeDef dbUserTypeDef)
        {
            return GetIsDBObjectDefined(dbUserTypeDefName, this.DBUserTypeDefs, out dbUserTypeDef);
        }

        void SetActualDependencies()
        {
            // Resolved in list order, functions before user types; on Oracle the object ID table
            // definition ends up depending on the record definition.
            var allDBObjectDefs = GetAllDBObjectDefs();
            foreach (var dbObjectDef in allDBObjectDefs)
            {
                dbObjectDef.SetActualDependencies(allDBObjectDefs);
            }
        }

        List<DBFunctionDef> DBFunctionDefs
        {
            get
            {
                return this.dbFunctionDefs;
            }
        }

        internal TDM_DBIdentification DBType
        {
            get
            {
                // Read from the session on every call rather than cached.
                return (TDM_DBIdentification)this.MetaInfoSession.Database.DatabaseType;
            }
        }

        List<DBUserTypeDef> DBUserTypeDefs
        {
            get
            {
                return this.dbUserTypeDefs;
            }
        }

        internal SmSession MetaInfoSession
        {
            get
            {
                return this.metaInfoSession;
            }
        }
    }
}
