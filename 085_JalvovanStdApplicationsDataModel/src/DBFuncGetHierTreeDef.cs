/*
 * Produces the create SQL for one hierarchy-tree database function per structure class in the
 * session metadata, for SQL Server and Oracle only. The constructor records that these functions
 * depend on the object-id record and table user types and that only the two supported database
 * types apply. GetAllDBObjectCreateSqls fills one SQL template per class. Names starting with the
 * shared prefix are treated as reserved for these functions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Constants;
using BFCOMPUB = JalvoVan.Std.Constants.BFCOMPUB;

namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    internal class DBFuncGetHierTreeDef : DBFunctionDef
    {
        /// <summary>
        /// Shared prefix of every generated function name; the reserved-name check below matches on
        /// it too.
        /// </summary>
        private static string NameBody
        {
            get
            {
                return "TDM_GET_HIER_TREE_";
            }
        }

        internal DBFuncGetHierTreeDef(DBObjectsModel initialDBObjectsModel)
        : base(initialDBObjectsModel, DBFuncGetHierTreeDef.NameBody)
        {
            // The dependency is declared by type name; the SQL names of these two user types are
            // also passed to the Oracle template below.
            base.AddDBObjectDefTypeNameOnWhichDepends("DBUserTypeObjectIdRecordDef");
            base.AddDBObjectDefTypeNameOnWhichDepends("DBUserTypeObjectIdTableDef");
            base.dbTypesForWhichDefined.Add(BFCOMPUB.TDM_DBIdentification.TDM_DB_MS_SQL_SERVER);
            base.dbTypesForWhichDefined.Add(BFCOMPUB.TDM_DBIdentification.TDM_DB_ORACLE);
        }

        internal override Dictionary<string, string> GetAllDBObjectCreateSqls()
        {
            BFCOMPUB.TDM_DBIdentification dBType = this.DBType;
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            string _lstrPack;
            if (dBType == BFCOMPUB.TDM_DBIdentification.TDM_DB_MS_SQL_SERVER)
            {
                _lstrPack = Sqls.FuncMSSqlGetHierTree;
            }
            else if (dBType == BFCOMPUB.TDM_DBIdentification.TDM_DB_ORACLE)
            {
                _lstrPack = Sqls.FuncOracleGetHierTree;
            }
            else
            {
                _lstrPack = "";
            }
            // Any other database type yields an empty template, so the method returns an empty
            // dictionary without reading the metadata.
            if (!string.IsNullOrEmpty(_lstrPack))
            {
                ISmClasses _lVarSmClasses = base.MetaInfoSession.MetaInfo.SmAllClasses;
                int _lVarSmClasses_Count = _lVarSmClasses.Count;
                for (int i = 0; i < _lVarSmClasses_Count; i++)
                {
                    ISmClass _ppSmClass = _lVarSmClasses[i];
                    // Only structure classes get a function; every other class type is skipped.
                    if (_ppSmClass.ClassType == ClassTypeEnum.ClassStructure)
                    {
                        // The name is the prefix plus the class id, left-padded with zeros to five
                        // digits: id 42 gives TDM_GET_HIER_TREE_00042, and ids of six or more
                        // digits are kept whole, not cut.
                        string text = DBFuncGetHierTreeDef.NameBody + System.Convert.ToString(_ppSmClass.ClassId, CultureInfo.InvariantCulture).PadLeft(5, '0');
                        object[] args;
                        if (dBType == BFCOMPUB.TDM_DBIdentification.TDM_DB_MS_SQL_SERVER)
                        {
                            args = new object[] { text, _ppSmClass.TableName };
                        }
                        else
                        {
                            if (dBType != BFCOMPUB.TDM_DBIdentification.TDM_DB_ORACLE) throw new System.InvalidOperationException();
                            // The Oracle template takes two more arguments, {2} and {3}, the SQL
                            // names of the object-id table and record types.
                            args = new object[] { text, _ppSmClass.TableName, "TDM_OBJECT_ID_TABLE", "TDM_OBJECT_ID_RECORD" };
                        }
                        string value = string.Format(CultureInfo.InvariantCulture, _lstrPack, args);
                        // Keys are the function names, so two classes with the same id would make
                        // Add throw.
                        dictionary.Add(text, value);
                    }
                }
            }
            return dictionary;
        }

        internal override bool GetIsGivenNameReservedForDefinedObjects(string givenName)
        {
            // Ordinal, case-sensitive prefix test; a name that merely contains the prefix later on
            // is not reserved.
            return givenName.IndexOf(DBFuncGetHierTreeDef.NameBody, StringComparison.Ordinal) == 0;
        }
    }
}
