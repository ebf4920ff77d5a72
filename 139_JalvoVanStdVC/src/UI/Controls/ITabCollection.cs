using JalvoVan.Std.VC.MetaInfo.Controls;

namespace JalvoVan.Std.VC.UI.Controls
{
	/// <summary>
	/// This interface represents a collection of Tabs.
	/// </summary>
	public interface ITabCollection
	{
		/// <summary> This method adds a Tab to the end of this collection.
		/// 
		/// </summary>
		/// <param name="cell">the Tab to add.
		/// 
		/// </param>
		void Add(ITab cell);
		
		/// <summary> This method adds a Tab at a index specified.
		/// 
		/// </summary>
		/// <param name="cell">the Tab to add.
		/// 
		/// </param>
		/// <param name="index">the index.
		/// 
		/// </param>
		void AddAt(int index, ITab cell);
		
		/// <summary> This method removes the given Tab from this collection.
		/// 
		/// </summary>
		/// <param name="cell">the Tab to remove.
		/// 
		/// </param>
		void Remove(ITab cell);
		
		/// <summary> This method removes the Tab at a given index from this collection.
		/// 
		/// </summary>
		/// <param name="index">the given index.
		/// 
		/// </param>
		void RemoveAt(int index);
		
		/// <summary> this method removes all the Tabs from this collection.
		/// 
		/// </summary>
		void Clear();
		
		/// <summary> This method returns the Tab at the given index.
		/// 
		/// </summary>
		/// <param name="index">the index of the Tab to return.
		/// 
		/// </param>
		/// <returns>the Tab (or null if there is no Tab at the given index).
		/// 
		/// </returns>
		ITab this[int index]{get; set;}

		/// <summary> This method gets an enumerator over the tabs in this collection
		/// 
		/// </summary>
		System.Collections.IEnumerator GetEnumerator();
		
		/// <summary> This property returns the number of tabs in the collection.
		/// 
		/// </summary>
		int Count{get;}
	}
}
