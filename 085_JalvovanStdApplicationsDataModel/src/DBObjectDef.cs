/*
 * Base for the definition of a database object that the application itself creates. Each
 * definition names, by short class name, the kinds of definitions it needs. SetActualDependencies
 * resolves those names against all definitions into a transitive list of instances, and the two
 * comparisons sort that list so that dependants come first or last. Subclasses fill
 * dbTypesForWhichDefined in their constructors, and GetIsDefinedForCurrDBType checks it against
 * the session's database type.
 */
namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    using System;
    using System.Collections.Generic;
    using JalvoVan.Std.Constants.BFCOMPUB;
    using JalvoVan.Std.Interop.JalvoVan.SmApplic;

    internal abstract class DBObjectDef : NamedObject
    {
        DBObjectsModel dbObjectsModel;
        /// <summary>
        /// Filled only by SetActualDependencies; it holds direct and indirect dependencies.
        /// </summary>
        List<DBObjectDef> dbObjectDefsOnWhichDepends = new List<DBObjectDef>();
        /// <summary>
        /// Short class names, compared with GetType().Name of other definitions.
        /// </summary>
        List<string> dbObjectDefTypeNamesOnWhichDepends = new List<string>();
        protected List<TDM_DBIdentification> dbTypesForWhichDefined = new List<TDM_DBIdentification>();

        protected DBObjectDef(DBObjectsModel initialDBObjectsModel, string name)
            : base(name)
        {
            this.dbObjectsModel = initialDBObjectsModel;
        }

        /// <summary>
        /// Exact, case-sensitive name match; it is virtual so a definition can reserve more names
        /// than its own.
        /// </summary>
        internal virtual bool GetIsGivenNameReservedForDefinedObjects(string givenName)
        {
            return givenName == this.Name;
        }

        internal abstract Dictionary<string, string> GetAllDBObjectCreateSqls();

        protected void AddDBObjectDefTypeNameOnWhichDepends(string dbObjectDefTypeName)
        {
            // The name is resolved in this class's own namespace. Type.GetType with throwOnError
            // true throws when no such type exists, and a type not derived from DBObjectDef raises
            // ArgumentException, so only valid names are stored.
            string typeNamespace = GetType().Namespace.ToString();
            string baseTypeName = typeNamespace + ".DBObjectDef";
            if (Type.GetType(typeNamespace + "." + dbObjectDefTypeName, true).IsSubclassOf(
                Type.GetType(baseTypeName, true)))
            {
                DBObjectDefTypeNamesOnWhichDepends.Add(dbObjectDefTypeName);
            }
            else
            {
                throw new ArgumentException(dbObjectDefTypeName + " is not subclass of " + baseTypeName);                
            }
        }

        static int CompareDBObjectDefsDependingFirst(DBObjectDef x, DBObjectDef y)
        {
            // The values -1, 0 and 1 settle null or identical arguments; 2 means both are distinct
            // non-null definitions, and the dependency check decides.
            int result = CompareDBObjectDefsNullOrEqual(x, y);
            if (result <= 1)
            {
                return result;
            }

            // A definition that depends on the other sorts first; definitions with no direct link
            // compare equal.
            if (x.DependsOn(y))
            {
                return -1;
            }
            if (y.DependsOn(x))
            {
                return 1;
            }
            return 0;
        }

        static int CompareDBObjectDefsDependingLast(DBObjectDef x, DBObjectDef y)
        {
            int result = CompareDBObjectDefsNullOrEqual(x, y);
            if (result <= 1)
            {
                return result;
            }

            // This is the reverse of the depending-first order: a definition sorts after the
            // definitions it depends on.
            if (x.DependsOn(y))
            {
                return 1;
            }
            if (y.DependsOn(x))
            {
                return -1;
            }
            return 0;
        }

        static int CompareDBObjectDefsNullOrEqual(DBObjectDef x, DBObjectDef y)
        {
            // Nulls sort before any definition, and two nulls compare equal.
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }

            if (y == null)
            {
                return 1;
            }

            if (ReferenceEquals(x, y))
            {
                return 0;
            }
            return 2;
        }

        bool DependsOn(DBObjectDef dbObjectDef)
        {
            return this.DBObjectDefsOnWhichDepends.Contains(dbObjectDef);
        }

        internal List<DBObjectDef> GetDependingFirstDBObjectDefsOnWhichDepends()
        {
            return GetSortedDBObjectDefsOnWhichDepends(CompareDBObjectDefsDependingFirst);
        }

        internal List<DBObjectDef> GetDependingLastDBObjectDefsOnWhichDepends()
        {
            return GetSortedDBObjectDefsOnWhichDepends(CompareDBObjectDefsDependingLast);
        }

        List<DBObjectDef> GetSortedDBObjectDefsOnWhichDepends(Comparison<DBObjectDef> comparison)
        {
            var result = new List<DBObjectDef>();
            // A copy is sorted, so callers cannot reorder or change the stored list.
            result.AddRange(this.DBObjectDefsOnWhichDepends);
            result.Sort(comparison);
            return result;
        }

        internal bool GetIsDefinedForCurrDBType()
        {
            return this.DBTypesForWhichDefined.Contains(DBType);
        }

        internal void SetActualDependencies(List<DBObjectDef> allDBObjectDefs)
        {
            // Breadth-first walk. Each level holds the definitions found in the previous round,
            // starting from this one, and each round adds every definition whose class name a
            // level member lists. For example, the object ID table definition lists
            // DBUserTypeObjectIdRecordDef, so the first round adds the record definition, the
            // second round finds nothing, and the loop ends with one dependency.
            this.DBObjectDefsOnWhichDepends.Clear();
            List<DBObjectDef> previousLevelList = new List<DBObjectDef>();
            previousLevelList.Add(this);
            List<DBObjectDef> currLevelList = new List<DBObjectDef>();
            for (;;)
            {
                foreach (DBObjectDef levelDbObjectDef in previousLevelList)
                foreach (DBObjectDef dbObjectDef in allDBObjectDefs)
                {
                    // A candidate is skipped when it is this definition, is already listed, or is
                    // not of a type named by the current level member; the DependsOn test also
                    // keeps a definition from being added twice.
                    if (!(
                        ReferenceEquals(dbObjectDef, this) ||
                        DependsOn(dbObjectDef) ||
                        !levelDbObjectDef.DBObjectDefTypeNamesOnWhichDepends.Contains(dbObjectDef.GetType().Name)))
                        {
                            // Uses the candidate's list as it stands; DBObjectsModel resolves
                            // definitions in list order, functions first.
                            if (dbObjectDef.DependsOn(this))
                            {
                                throw new InvalidOperationException("Attempt to establish circular dependency");
                            }
                            DBObjectDefsOnWhichDepends.Add(dbObjectDef);
                            currLevelList.Add(dbObjectDef);
                        }
                }

                int countCurrLevelList = currLevelList.Count;

                if (countCurrLevelList == 0)
                {
                    break;                    
                }
                else
                {
                    previousLevelList.Clear();
                    previousLevelList.AddRange(currLevelList);
                    currLevelList.Clear();
                }
            }
        }

        List<DBObjectDef> DBObjectDefsOnWhichDepends
        {
            get
            {
                return this.dbObjectDefsOnWhichDepends;
            }
        }

        List<string> DBObjectDefTypeNamesOnWhichDepends
        {
            get
            {
                return this.dbObjectDefTypeNamesOnWhichDepends;
            }
        }

        DBObjectsModel DBObjectsModel
        {
            get
            {
                return this.dbObjectsModel;
            }
        }

        protected TDM_DBIdentification DBType
        {
            get
            {
                return this.DBObjectsModel.DBType;
            }
        }

        List<TDM_DBIdentification> DBTypesForWhichDefined
        {
            get
            {
                return this.dbTypesForWhichDefined;
            }
        }

        protected SmSession MetaInfoSession
        {
            get
            {
                return this.DBObjectsModel.MetaInfoSession;
            }
        }
    }
}
