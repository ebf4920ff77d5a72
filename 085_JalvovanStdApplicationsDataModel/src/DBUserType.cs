/*
 * One user-defined type in the database; it finds its definition by name in DBObjectsModel and
 * gives the base DeleteFromDB its drop statement.
 */
namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    internal class DBUserType : DBObject
    {
        const string dbObjectTypeName = "DB User-defined Type";

        internal DBUserType(string name, BaseModel model, ModelObject owner)
            : base(name, model, owner)
        {
        }        

        protected override string DBObjectTypeName
        {
            get
            {
                return dbObjectTypeName;
            }
        }

        protected override DBObjectDef GetDBObjectDef()
        {
            DBUserTypeDef dbUserTypeDef;
            // The bool result is ignored; a null out value leaves the type without a definition,
            // so it counts as Foreign.
            DBObjectsModel.GetIsDBUserTypeDefined(Name, out dbUserTypeDef);
            return dbUserTypeDef;
        }

        protected override string GetDeleteStmt()
        {
            return "drop type " + Name;
        }
    }
}
