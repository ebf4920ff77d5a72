/*
 * Base for one object that exists in the database, such as a function or a user-defined type. It
 * lazily links itself to the definition in DBObjectsModel that reserves its name, and uses that
 * link to decide which schema it belongs to. It drops itself inside its own transaction, using the
 * statement from GetDeleteStmt. Model must be a DataModelDBLayer, because DBLayer casts it and
 * every connection, session and log call goes through that layer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    internal abstract class DBObject : ModelObject
    {
        /// <summary>
        /// Kept separate from dbObjectDef so that a null lookup result is cached too, and
        /// GetDBObjectDef runs at most once.
        /// </summary>
        bool isDBObjectDefSearched;
        bool isLoaded;

        DBObjectDef dbObjectDef;

        internal DBObject(string name, BaseModel model, ModelObject owner)
            : base(name, model, owner)
        {
        }

        /// <summary>
        /// Drops this object and returns true when no failure was counted. With dependency
        /// checking, it first drops each object whose definition this one depends on, in the
        /// depending-last order. Those nested calls pass false, so they do not recurse, and their
        /// failure counts are added to numOfFailures. A failure of this object's own drop adds one.
        /// </summary>
        internal virtual bool DeleteFromDB(DBObjectSchemaTypes dbObjectSchemaTypes,
            bool isIgnoreExceptions, bool isToCheckDependencies, out int numOfFailures)
        {
            numOfFailures = 0;
            if (isToCheckDependencies && this.DBObjectDef != null)
            {
                List<DBObjectDef> dependingLast = this.DBObjectDef.GetDependingLastDBObjectDefsOnWhichDepends();
                foreach (DBObjectDef currDBObjectDef in dependingLast)
                {
                    DBObject currDBObject = this.DBLayer.FindDBObjectByDBObjectDef(currDBObjectDef);
                    if (currDBObject != null)
                    {
                        int numOfDependentFailures;
                        if (!currDBObject.DeleteFromDB(dbObjectSchemaTypes,
                            isIgnoreExceptions, false, out numOfDependentFailures))
                        {
                            numOfFailures += numOfDependentFailures;
                        }
                    }
                }
            }
            // Derived types that rely on this method must override GetDeleteStmt, because the base
            // version throws.
            string deleteStmt = GetDeleteStmt();
            bool succeeded = true;
            bool isOldErrBufferMode;
            // The returned flag decides whether the finally block clears the error buffer and
            // calls SetErrDsplMode, on success and failure alike.
            DataModelDBLayer.SetErrBufferMode(out isOldErrBufferMode);
            try
            {
                this.SmDatabaseConnection.TransactionBegin(true);
                try
                {
                    this.SmDatabaseConnection.ExecSQL(deleteStmt);
                    this.SmDatabaseConnection.TransactionCommit();
                }
                catch (Exception e)
                {
                    // The rollback comes before counting or rethrowing, so the failed statement
                    // leaves no open transaction.
                    this.SmDatabaseConnection.TransactionRollBack();
                    numOfFailures += 1;
                    if (isIgnoreExceptions)
                    {
                        succeeded = false;
                    }
                    else
                    {
                        // COM errors are rewrapped with the text from the error buffer; other
                        // exceptions are rethrown unchanged.
                        if (e is COMException)
                        {
                            throw new DBOperationFailedException(DataModelDBLayer.GetErrorBuffer());
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }
            finally
            {
                if (isOldErrBufferMode)
                {
                    DataModelDBLayer.ClearErrorBuffer();
                    DataModelDBLayer.SetErrDsplMode();
                }
            }
            // Logged only when this object's own drop did not fail, even if a dependency drop
            // failed.
            if (succeeded)
            {
                WriteToLog(DBObjectTypeName + " " + Name + " dropped from DB.");
            }
            return numOfFailures == 0;
        }

        protected abstract string DBObjectTypeName { get; }

        protected abstract DBObjectDef GetDBObjectDef();

        protected virtual string GetDeleteStmt()
        {
            throw new NotImplementedException("Method " + "GetDeleteStmt" + " is not implemented for type " + GetType().Name);
        }

        /// <summary>
        /// All matches every object; Jalvovan matches objects with a definition; Foreign matches
        /// the rest.
        /// </summary>
        internal bool GetIsBelongsToSchema(DBObjectSchemaTypes dbObjectSchemaTypes)
        {
            if (dbObjectSchemaTypes == DBObjectSchemaTypes.All)
            {
                return true;
            }
            else
            {
                bool isDefinedObject = this.IsDefinedObject;
                return (isDefinedObject && dbObjectSchemaTypes == DBObjectSchemaTypes.Jalvovan) ||
                    (!isDefinedObject && dbObjectSchemaTypes == DBObjectSchemaTypes.Foreign);
            }
        }

        /// <summary>
        /// False here, so LoadIfNeededFromDB does nothing for single objects; containers override
        /// it.
        /// </summary>
        protected virtual bool IsLoadable
        {
            get
            {
                return false;
            }
        }

        internal void LoadIfNeededFromDB()
        {
            // IsLoaded is set only after LoadFromDB returns, so a load that throws is tried again
            // on the next call.
            if (this.IsLoadable && !this.IsLoaded)
            {
                LoadFromDB();
                this.IsLoaded = true;
            }
        }

        protected virtual void LoadFromDB()
        {
        }

        protected void WriteToLog(string text)
        {
            this.DBLayer.WriteToLog(text);
        }

        protected DataModelDBLayer DBLayer
        {
            get
            {
                return (DataModelDBLayer)Model;
            }
        }

        internal DBObjectDef DBObjectDef
        {
            get
            {
                // The first read calls GetDBObjectDef; later reads return the cached result,
                // including null.
                if (!this.IsDBObjectDefSearched)
                {
                    this.dbObjectDef = GetDBObjectDef();
                    this.IsDBObjectDefSearched = true;
                }
                return this.dbObjectDef;
            }
        }

        protected DBObjectsModel DBObjectsModel
        {
            get
            {
                return this.DBLayer.DBObjectsModel;
            }
        }

        bool IsDBObjectDefSearched
        {
            get
            {
                return this.isDBObjectDefSearched;
            }
            set
            {
                this.isDBObjectDefSearched = value;
            }
        }

        bool IsDefinedObject
        {
            get
            {
                return this.DBObjectDef != null;
            }
        }

        protected bool IsLoaded
        {
            get
            {
                return this.isLoaded;
            }
            set
            {
                this.isLoaded = value;
            }
        }

        protected SmSession MetaInfoSession
        {
            get
            {
                return this.DBLayer.MetaInfoSession;
            }
        }

        protected SmDatabaseConnection SmDatabaseConnection
        {
            get
            {
                return this.DBLayer.SmDatabaseConnection;
            }
        }
    }
}
