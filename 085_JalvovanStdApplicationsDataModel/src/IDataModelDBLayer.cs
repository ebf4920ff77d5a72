/*
 * Dual COM interface for the database layer: call InitForJalvoVanSession or InitForForeignSession
 * first, optionally set a log file, then create, delete or recreate database objects by kind.
 * DataModelDBLayer implements it.
 */
using System;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;

namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    [Guid("3EF07D89-BAE8-3925-8803-48A819D60266")]
    [ComVisible(true)]
    [CLSCompliant(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDataModelDBLayer
    {
        void CreateDBObjects(DBObjectKinds DBObjectKinds);

        void DeleteDBObjects(DBObjectKinds DBObjectKinds, DBObjectSchemaTypes DBObjectSchemaType);

        /// <summary>
        /// Has no effect when given the session already in use.
        /// </summary>
        void InitForJalvoVanSession(SmSession SmSession);

        void InitForForeignSession(SmSession MetaInfoSession, SmDatabaseConnection SmDatabaseConnection, ISmSimpleQuery SmSimpleQuery);

        void RecreateDBObjects(DBObjectKinds DBObjectKinds);

        void SetSmLogFile(SmLogFile SmLogFile);
    }
}
