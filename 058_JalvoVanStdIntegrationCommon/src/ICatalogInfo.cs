/*
 * Exposes read-only facts about a catalog file: its ids, the edit, dirty and read-only flags,
 * existence checks and component details.
 */
namespace JalvoVan.Std.Integration.Common
{
	public interface ICatalogInfo
	{
		string FileName { get; }
		bool IsEditable {get;}
		bool IsDirty { get; }
		bool IsReadOnly {get;}
		string FileId { get; }
		bool FCExists {get;}
		bool CadExists {get;}
		IComponentInfo[] ComponentInfo {get;}
    }
}
