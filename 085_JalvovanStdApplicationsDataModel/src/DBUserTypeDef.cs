/*
 * Common base for the user-defined type definitions kept in DBObjectsModel's user type list.
 */
namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    internal abstract class DBUserTypeDef : DBObjectDef
    {
        internal DBUserTypeDef(DBObjectsModel initialDBObjectsModel, string name)
            : base(initialDBObjectsModel, name)
        {
        }
    }
}
