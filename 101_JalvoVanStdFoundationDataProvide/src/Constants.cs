/*
 * Shared string constants: column names for class, id, class-name and link-side attributes,
 * aliases for leaf and super classes, schema names and a saved-query key. ClassesSchema and
 * Classes hold the same value, so string comparison cannot tell them apart.
 */
namespace Jalvovan.Std.Foundation.DataProvider
{
    public class Constants
    {
        public const string ClassAttribute = "CLASS";
        public const string ObjectId = "ID";
        public const string ClassesValue   = "CLASS_NAME";
        public const string LinkSideAAttribute = "SIDE_A";
        public const string LinkSideBAttribute = "SIDE_B";

        public const string Classes = "CLASSES";
        public const string UnAuthorizedClass = "UnAuthorizedClass";
        public const string LeafClassAlias = "LC";
        public const string SuperClassAlias = "SC";

        public const string ClassesSchema = "CLASSES";
        public const string SavedQueriesSchema = "QUERIES";
        public const string SavedQueryKey = "SavedQuery";
        /// <summary>
        /// These three values are the column names of the table that IDataReader.GetSchemaTable
        /// returns.
        /// </summary>
        public const string SchemaNameColumn = "ColumnName";
        public const string SchemaNameOrdinal = "ColumnOrdinal";
        public const string SchemaNameSize = "ColumnSize";
    }
}
