using System.Collections;

namespace JalvoVan.Std.Foundation.Data.Views.Navigation
{
	/// <summary>
	/// Interface for a collection of link display info objects
	/// </summary>
	public interface ILinkDisplayInfoCollection : IEnumerable
	{
		/// <summary>
		/// Adds link display info to the collection
		/// </summary>
		void Add(ILinkDisplayInfo linkDisplayInfo);
		/// <summary>
		/// Adds the given collection to this collection
		/// </summary>
		void AddRange(ILinkDisplayInfoCollection linkDisplayInfos);        
		/// <summary>
		/// Removes all the elements from the collection
		/// </summary>
		void Clear();
		/// <summary>
		/// Number of displayinfo objects in the collection
		/// </summary>
		int Count { get; }
		/// <summary>
		/// Indicates whether an linkdisplayinfo is contined in the collection
		/// </summary>
		bool Contains(ILinkDisplayInfo linkDisplayInfo);
		/// <summary>
		/// Inserts an object to the colleciton
		/// </summary>
		void Insert(int index, ILinkDisplayInfo linkDisplayInfo);
		/// <summary>
		/// Removes an object from the collection
		/// </summary>
		/// <param name="linkDisplayInfo"></param>
		void Remove(ILinkDisplayInfo linkDisplayInfo);
		
		/// <summary>
		/// Removes an object at a specific index
		/// </summary>
		/// <param name="index"></param>
		void RemoveAt(int index);
		/// <summary>
		/// The link display info at the given index.
		/// </summary>
		ILinkDisplayInfo this[int index] { get; }
	}
}
