/*
 * Container for the database's user-defined types. It lists them from the Oracle catalog, creates
 * them from the user type definitions in DBObjectsModel, and wraps each name in a DBUserType.
 */
namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    using System.Collections.Generic;
    using JalvoVan.Std.Constants.BFCOMPUB;

    internal class DBUserTypes : DBObjects
    {
        const string dbObjectTypeName = "DB User-defined Types";

        internal DBUserTypes(BaseModel model, ModelObject owner)
            : this("", model, owner)
        {
        }

        internal DBUserTypes(string name, BaseModel model, ModelObject owner)
            : base(name, model, owner)
        {
        }

        protected override DBObject CreateSubObject(string subObjectName)
        {
            return new DBUserType(subObjectName, Model, this);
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
            return this.DBObjectsModel.GetAllDBUserTypeCreateSqls();
        }

        /// <summary>
        /// The container has no definition of its own.
        /// </summary>
        protected override DBObjectDef GetDBObjectDef()
        {
            return null;
        }

        protected override string GetSubObjectsSelectStmt()
        {
            // Only Oracle has a catalog query; other database types return an empty string, so
            // LoadFromDB loads nothing.
            if (this.DBType == TDM_DBIdentification.TDM_DB_ORACLE)
            {
                return "select TYPE_NAME from USER_TYPES";
            }
            return "";
        }
    }
}
