/*
 * COM-visible entry point that creates and deletes the database objects derived from the session
 * metadata, held in two collections: user types and the functions built on them. A caller first
 * runs one of the Init methods, which store the session, connection and query and then rebuild the
 * object model and clear both collections through CommonOnInit. The other operations read that
 * state and cannot work before it exists. RecreateDBObjects deletes and then creates, and
 * CreateDBObjects is the same call. Static helpers wrap the native error handler, switching
 * between display and buffer mode and reading the buffered message.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Constants;
using BFCOMPUB = JalvoVan.Std.Constants.BFCOMPUB;

namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    [Guid("92023F29-76BC-3D73-AF63-30941B3C6906")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class DataModelDBLayer : BaseModel, IDataModelDBLayer
    {
        private DBFunctions dbFunctions;

        private DBObjectsModel dbObjectsModel;

        private List<DBObjects> dbObjectTypeList;

        private DBUserTypes dbUserTypes;

        private SmSession metaInfoSession;

        private SmDatabaseConnection smDatabaseConnection;

        private ISmSimpleQuery smSimpleQuery;

        private SmLogFile smLogFile;

        /// <summary>
        /// User types are added to the list before functions; both collections take this layer as
        /// model and as owner.
        /// </summary>
        public DataModelDBLayer()
        {
            this.dbObjectTypeList = new List<DBObjects>();
            this.dbUserTypes = new DBUserTypes(this, this);
            this.dbObjectTypeList.Add(this.dbUserTypes);
            this.dbFunctions = new DBFunctions(this, this);
            this.dbObjectTypeList.Add(this.dbFunctions);
        }

        public void CreateDBObjects(DBObjectKinds dbObjectKinds)
        {
            this.RecreateDBObjects(dbObjectKinds);
        }

        public void DeleteDBObjects(DBObjectKinds dbObjectKinds, DBObjectSchemaTypes dbObjectSchemaType)
        {
            bool canMakeDeletion = true;
            int dBObjectsDeleted = 0;
            // Runs DeleteFromDB at most twice: if the first pass, allowed to delete, returns
            // false, the function collection is cleared and a second pass runs with deletion not
            // allowed, after which the loop ends whatever it returns.
            while (!(this.dbFunctions.DeleteFromDB(dbObjectSchemaType, canMakeDeletion, false, out dBObjectsDeleted) || !canMakeDeletion))
            {
                this.dbFunctions.Clear();
                canMakeDeletion = false;
            }
            // User types are loaded before the lookups below; the table type is then deleted
            // before the record type, and each is skipped when it is not defined in the model or
            // no object is found for it.
            this.dbUserTypes.LoadIfNeededFromDB();
            DBObject dbObject = null;
            DBUserTypeDef dbUserTypeDef = null;
            if (this.dbObjectsModel.GetIsDBUserTypeDefined("TDM_OBJECT_ID_TABLE", out dbUserTypeDef))
            {
                dbObject = this.dbUserTypes.FindByDBObjectDef(dbUserTypeDef);
                dbObject?.DeleteFromDB(dbObjectSchemaType, false, false, out dBObjectsDeleted);
            }
            if (this.dbObjectsModel.GetIsDBUserTypeDefined("TDM_OBJECT_ID_RECORD", out dbUserTypeDef))
            {
                dbObject = this.dbUserTypes.FindByDBObjectDef(dbUserTypeDef);
                dbObject?.DeleteFromDB(dbObjectSchemaType, false, false, out dBObjectsDeleted);
            }
            this.dbUserTypes.Clear();
        }

        [CLSCompliant(false)]
        public void InitForForeignSession(SmSession initialMetaInfoSession, SmDatabaseConnection initialSmDatabaseConnection, ISmSimpleQuery initialSmSimpleQuery)
        {
            this.metaInfoSession = initialMetaInfoSession;
            this.smDatabaseConnection = initialSmDatabaseConnection;
            this.smSimpleQuery = initialSmSimpleQuery;
            this.CommonOnInit();
        }

        [CLSCompliant(false)]
        public void InitForJalvoVanSession(SmSession initialSmSession)
        {
            // Passing the session already in use does nothing, so the model and collections built
            // for it are kept; a new session replaces the connection and query with ones taken
            // from that session.
            if (initialSmSession != this.metaInfoSession)
            {
                this.metaInfoSession = initialSmSession;
                this.smDatabaseConnection = initialSmSession.DatabaseConnection;
                this.smSimpleQuery = initialSmSession.ObjectStore.NewSimpleQuery();
                this.CommonOnInit();
            }
        }

        /// <summary>
        /// Always deletes in the Jalvovan schema before creating, whatever kinds are requested;
        /// user types are created before functions because the functions depend on them.
        /// </summary>
        public void RecreateDBObjects(DBObjectKinds dbObjectKinds)
        {
            this.DeleteDBObjects(dbObjectKinds, DBObjectSchemaTypes.Jalvovan);
            this.dbUserTypes.CreateInDB();
            this.dbFunctions.CreateInDB();
        }

        [CLSCompliant(false)]
        public void SetSmLogFile(SmLogFile initialSmLogFile)
        {
            this.smLogFile = initialSmLogFile;
        }

        private void CommonOnInit()
        {
            // Must run after the session fields are set: the model is built from MetaInfoSession,
            // and the run mode is set on the query just stored.
            this.dbObjectsModel = new DBObjectsModel(this.MetaInfoSession);
            foreach (DBObjects dBObjectType in this.DBObjectTypeList)
            {
                // Objects cached for an earlier session are dropped.
                dBObjectType.Clear();
            }
            this.smSimpleQuery.RunQueryMode = RunQueryModeEnum.RunQueryModeIncludeNonNlsInfo;
        }

        internal DBObject FindDBObjectByDBObjectDef(DBObjectDef dbObjectDef)
        {
            // Dispatches on the definition's type: function definitions go to the function
            // collection, user type definitions to the user type collection, and any other type
            // throws ArgumentException.
            if (dbObjectDef is DBFunctionDef)
            {
                return this.dbFunctions.FindByDBObjectDef(dbObjectDef);
            }
            if (!(dbObjectDef is DBUserTypeDef))
            {
                throw new ArgumentException("Type " + dbObjectDef.GetType().Name + "is not allowed for argument dbObject of the method " + base.GetType().Name + ".FindDBObjectByDBObjectDef");
            }
            return this.dbUserTypes.FindByDBObjectDef(dbObjectDef);
        }

        private DBObjectKinds GetDbObjectKind(DBObject dbObject)
        {
            // Single objects and their collections map to the same kind; any other type throws
            // ArgumentException.
            if (!(dbObject is DBFunction || dbObject is DBFunctions))
            {
                if (!(dbObject is DBUserType || dbObject is DBUserTypes))
                {
                    throw new ArgumentException("Type " + dbObject.GetType().Name + "is not allowed for argument dbObject of the method " + base.GetType().Name + ".GetDbObjectKind");
                }
                return DBObjectKinds.DBUserType;
            }
            return DBObjectKinds.DBFunction;
        }

        internal static void ClearErrorBuffer()
        {
            NativeMethods.ERHNDL_ClearErrorBuffer();
        }

        internal static string GetErrorBuffer()
        {
            string message = null;
            // The native call takes a zero pointer as its first argument and returns the buffered
            // message through the out string.
            NativeMethods.ERHNDL_GetErrorBufferAsPChar(IntPtr.Zero, out message);
            return message;
        }

        internal static void SetErrBufferMode(out bool isCurrentErrDsplMode)
        {
            // isCurrentErrDsplMode reports the mode found on entry; buffer mode is set only when
            // display mode was on, so the flag tells whether SetErrDsplMode is needed to restore
            // it.
            NativeMethods.ERHNDL_GetErrDsplMode(IntPtr.Zero, out isCurrentErrDsplMode);
            if (isCurrentErrDsplMode)
            {
                NativeMethods.ERHNDL_SetErrBufferMode(IntPtr.Zero);
            }
        }

        internal static void SetErrDsplMode()
        {
            NativeMethods.ERHNDL_SetErrDsplMode(IntPtr.Zero);
        }

        internal void WriteToLog(string text)
        {
            // Writing is skipped when no log file has been set through SetSmLogFile.
            if (this.SmLogFile != null)
            {
                this.SmLogFile.Write(text, 1);
            }
        }

        internal DBObjectsModel DBObjectsModel
        {
            get
            {
                return this.dbObjectsModel;
            }
        }

        private List<DBObjects> DBObjectTypeList
        {
            get
            {
                return this.dbObjectTypeList;
            }
        }

        internal BFCOMPUB.TDM_DBIdentification DBType
        {
            get
            {
                // Casts the connection's database type to the enum that selects per-database SQL;
                // an Init call must have set the connection first.
                return (BFCOMPUB.TDM_DBIdentification)this.SmDatabaseConnection.Database.DatabaseType;
            }
        }

        internal SmSession MetaInfoSession
        {
            get
            {
                return this.metaInfoSession;
            }
        }

        internal SmDatabaseConnection SmDatabaseConnection
        {
            get
            {
                return this.smDatabaseConnection;
            }
        }

        private SmLogFile SmLogFile
        {
            get
            {
                return this.smLogFile;
            }
        }

        internal ISmSimpleQuery SmSimpleQuery
        {
            get
            {
                return this.smSimpleQuery;
            }
        }
    }
}
