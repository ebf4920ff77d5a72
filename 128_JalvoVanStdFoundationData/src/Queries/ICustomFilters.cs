using JalvoVan.Std.Interop.JalvoVan.SmartCustomFilter;
using System.Xml;
namespace JalvoVan.Std.Foundation.Data.Queries
{
	/// <summary>
	/// Interface for custom filters
	/// </summary>
	public interface ICustomFilters : System.Collections.IEnumerable
	{
		/// <summary>
		/// Gets the custom filter at specific index
		/// </summary>
		JalvoVan.Std.Interop.JalvoVan.SmartCustomFilter.ISmRawCustomFilter this[int index] { get; }
		/// <summary>
		/// Adds a new custom filter to the collection
		/// </summary>
		/// <param name="customFilter">A custom filter object</param>
		void Add(ISmRawCustomFilter customFilter);
		/// <summary>
		/// Indicates whether the collection contains the custom filter
		/// </summary>
		/// <param name="customFilter">A custom filter object</param>
		/// <returns></returns>
		bool Contains(ISmRawCustomFilter customFilter);
		/// <summary>
		/// Gets the index of a custom filter
		/// </summary>
		/// <param name="customFilter">A custom filter object</param>
		/// <returns>The index of the element in the list</returns>
		int IndexOf(ISmRawCustomFilter customFilter);
		/// <summary>
		/// Inserts a new element at index
		/// </summary>
		/// <param name="index">Element index</param>
		/// <param name="customFilter">A custom filter object</param>
		void Insert(int index, ISmRawCustomFilter customFilter);
		/// <summary>
		/// Removes a custom filter
		/// </summary>
		/// <param name="customFilter">A custom filter object</param>
		void Remove(ISmRawCustomFilter customFilter);
		/// <summary>
		/// Number of custom filters
		/// </summary>
		int Count { get; }
		/// <summary>
		/// Gets an XML representation of collection
		/// </summary>
		/// <returns></returns>
		System.Xml.XmlNode GetXml();
		/// <summary>
		/// Loads the collection settings from XML
		/// </summary>
		/// <param name="node">Xml node</param>
		void LoadFromXml(System.Xml.XmlNode node);
	}
}
