/*
 * Indexed list contract for link display infos; one Contains overload matches by link class id
 * alone, with no instance needed.
 */
namespace JalvoVan.Std.Foundation.Data.Views.RelatedObjects
{
	public interface ILinkDisplayInfoCollection
	{
		ILinkDisplayInfo this[int index]	{ get; }
		int Count { get; }

		int Add(ILinkDisplayInfo value);
		void Insert(int index, ILinkDisplayInfo value);
		void Remove(ILinkDisplayInfo value);
		int IndexOf(ILinkDisplayInfo value);
		bool Contains(ILinkDisplayInfo value);
		bool Contains(short linkClassId);
		void Clear();
	}
}
