/*
 * Definition of the Oracle table type of object ID records; it is built on the record type and
 * declared only for Oracle.
 */
namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    using System.Collections.Generic;
    using System.Globalization;
    using JalvoVan.Std.Constants.BFCOMPUB;

    internal class DBUserTypeObjectIdTableDef : DBUserTypeDef
    {
        internal DBUserTypeObjectIdTableDef(DBObjectsModel initialDBObjectsModel)
            : base(initialDBObjectsModel, DBObjectsModel.nameUDTypeObjectIdTable)
        {
            // Named by short class name; SetActualDependencies turns this into a link to the
            // record definition.
            AddDBObjectDefTypeNameOnWhichDepends("DBUserTypeObjectIdRecordDef");
            this.dbTypesForWhichDefined.Add(TDM_DBIdentification.TDM_DB_ORACLE);
        }

        internal override Dictionary<string, string> GetAllDBObjectCreateSqls()
        {
            var result = new Dictionary<string, string>();
            result.Add(Name, string.Format(CultureInfo.InvariantCulture,
                "create type {0} as table of {1}", Name, DBObjectsModel.nameUDTypeObjectIdRecord));
            return result;
        }
    }
}
