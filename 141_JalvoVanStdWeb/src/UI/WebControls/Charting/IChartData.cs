/*
 * Declares chart data as an enumerable set of double values, each read, written, added or tested
 * by a string key.
 */
using System.Collections;

namespace JalvoVan.Std.Web.UI.WebControls.Charting
{
	/// <summary>
	/// Summary description for IChartData.
	/// </summary>
	public interface IChartData:IEnumerable
	{
		double this[string key] {get; set;}
		int Count {get;}
		ICollection Keys{get;}
		void Add(string key, double value);
		bool Contains(string key);
		void Clear();
	}
}
