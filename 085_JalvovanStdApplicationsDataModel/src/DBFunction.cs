/*
 * Represents one database function; it finds its definition by name through DBObjectsModel and
 * supplies the drop statement that the base DeleteFromDB runs.
 */
namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    internal class DBFunction : DBObject
    {
        const string dbObjectTypeName = "DB Function";

        internal DBFunction(string name, BaseModel model, ModelObject owner)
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
            DBFunctionDef dbFunctionDef;
            // The bool result is ignored; on a miss the out value is null, which leaves the
            // function without a definition.
            DBObjectsModel.GetIsDBFunctionDefined(Name, out dbFunctionDef);
            return dbFunctionDef;
        }

        protected override string GetDeleteStmt()
        {            
            return "drop function " + Name;
        }
    }
}
