/*
 * Common base for definitions of database functions, kept in DBObjectsModel's function list.
 */
namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    internal abstract class DBFunctionDef : DBObjectDef
    {
        protected DBFunctionDef(DBObjectsModel initialDBObjectsModel, string name)
            : base(initialDBObjectsModel, name)
        {
        }        
    }
}
