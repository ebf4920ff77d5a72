/*
 * Declares the COM-visible dual interface, under a fixed GUID, for the integration tools. It
 * covers four calls: enriching an iXF request into a new iXF package, copying an object tree's
 * files into an iXF package, finding the previous revision of a file component, and listing an
 * integration's mapping formats. Each call takes the caller's session.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;

namespace JalvoVan.Std.Foundation.SmartIntegrationServerTools
{
	[CLSCompliant(false)]
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid("5A42399C-930B-4df0-9799-D2509D68A749")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]

	public interface ISmIntegrationToolsInternal
	{
		string RetrieveObjectsInformation(
			string ixfRequest,
			string integrationName,
			JalvoVan.Std.Interop.JalvoVan.SmApplic.SmSession session);

		string CopyFiles(
			int objectId,
			short classId,
			string integrationName,
			JalvoVan.Std.Interop.JalvoVan.SmApplic.SmSession session);

		JalvoVan.Std.Interop.JalvoVan.SmRecList.ISmRecordList GetPreviousRevision(
			string fileId,
			string componentName,
			string integrationBehavior,
			JalvoVan.Std.Interop.JalvoVan.SmApplic.SmSession session);

		JalvoVan.Std.Interop.JalvoVan.SmRecList.ISmRecordList GetMappingFormats(
			string integrationName,
			JalvoVan.Std.Interop.JalvoVan.SmApplic.SmSession session);
	}
}
