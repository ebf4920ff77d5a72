/*
 * Keeps mapping conditions in insertion order in an untyped list and exposes them through
 * IMappingConditions; reads cast each stored item back to IMappingCondition.
 */
using System.Collections;
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Copy
{
	public class MappingConditionsList : IMappingConditions
	{
		private ArrayList list = new ArrayList();

		public void Add(IMappingCondition mappingCondition)
		{
			list.Add(mappingCondition);
		}
		
		public void Remove(IMappingCondition mappingCondition)
		{
			// Removes only the first equal entry, and does nothing if the item is absent.
			list.Remove(mappingCondition);
		}

		public void RemoveAt(int index)
		{
			list.RemoveAt(index);
		}
		
		public JalvoVan.Std.Bom.Maps.Interfaces.IMappingCondition this[int index]
		{
			get 
			{
				// An index outside 0 to Count-1 throws from ArrayList.
				return (IMappingCondition) list[index];
			}


		}

		public int Count
		{
			get
			{
				return list.Count;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

	}
}
