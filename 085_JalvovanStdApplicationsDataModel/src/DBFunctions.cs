/*
 * Container for the database functions. It lists them from the database catalog, creates new ones
 * from the function definitions in DBObjectsModel, and wraps each name in a DBFunction.
 */
namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    using System.Collections.Generic;
    using JalvoVan.Std.Constants.BFCOMPUB;

    internal class DBFunctions : DBObjects
    {
        const string dbObjectTypeName = "DB Functions";

        internal DBFunctions(BaseModel model, ModelObject owner)
            : this("", model, owner)
        {
        }

        internal DBFunctions(string name, BaseModel model, ModelObject owner)
            : base(name, model, owner)
        {
        }

        protected override DBObject CreateSubObject(string subObjectName)
        {
            return new DBFunction(subObjectName, this.Model, this);
        }

        protected override string DBObjectTypeName
        {
            get
            {
                return dbObjectTypeName;
            }
        }

        protected override Dictionary<string, string> GetAllDBObjectCreateSqls()
        {
            return this.DBObjectsModel.GetAllDBFunctionCreateSqls();
        }

        /// <summary>
        /// A container has no definition of its own, so this returns null.
        /// </summary>
        protected override DBObjectDef GetDBObjectDef()
        {
            return null;
        }

        protected override string GetSubObjectsSelectStmt()
        {
            // Oracle lists functions from USER_OBJECTS, while SQL Server's
            // INFORMATION_SCHEMA.ROUTINES lists all routines, not only functions. Any other
            // database type gets an empty string, and LoadFromDB then skips the query.
            if (DBType == TDM_DBIdentification.TDM_DB_ORACLE)
            {
                return "select OBJECT_NAME from USER_OBJECTS where OBJECT_TYPE = 'FUNCTION'";
            }
            else if (DBType == TDM_DBIdentification.TDM_DB_SQL_SERVER)
            {
                return "select distinct ROUTINE_NAME from INFORMATION_SCHEMA.ROUTINES";
            }
            return "";
        }
    }
}
