/*
 * Definition of the Oracle object type that wraps one object ID. It is added to DBObjectsModel
 * only on Oracle and produces one create statement keyed by its name.
 */
namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    using System.Globalization;
    using System.Collections.Generic;
    using JalvoVan.Std.Constants.BFCOMPUB;

    internal class DBUserTypeObjectIdRecordDef : DBUserTypeDef
    {
        internal DBUserTypeObjectIdRecordDef(DBObjectsModel initialDBObjectsModel)
            : base(initialDBObjectsModel, DBObjectsModel.nameUDTypeObjectIdRecord)
        {
            this.dbTypesForWhichDefined.Add(TDM_DBIdentification.TDM_DB_ORACLE);
        }

        internal override Dictionary<string, string> GetAllDBObjectCreateSqls()
        {
            var result = new Dictionary<string, string>();
            // InvariantCulture keeps formatting independent of the current culture.
            result.Add(Name, string.Format(CultureInfo.InvariantCulture,
                "create type {0} as object (OBJECT_ID NUMBER(10, 0))", Name));
            return result;
        }
    }
}
