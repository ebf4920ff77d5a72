/*
 * Keeps an ordered list of ITable items in a non-generic ArrayList, with null rejected on Add and
 * Insert through the injected exception factory. Clear, Remove, RemoveAt, Count and the indexer
 * work directly on the list.
 */
using System.Collections;
using JalvoVan.Std.Foundation.Logger;

namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class TablesSection : ITablesSection
	{
		private ArrayList internalList;
		private IExceptionFactory exceptionFactory;

		public TablesSection(IExceptionFactory factory)
		{
			this.exceptionFactory = factory;
			this.internalList = new ArrayList();
		}

		public int Add(ITable table)
		{
			if (table == null) 
			{
				Logger.Log(LogTypes.Error,"Adding a null table to a TablesSection is forbidden");
				throw this.exceptionFactory.CreateException(ResId.E_VALUE_SET_NULL);
			}
			// This returns the zero-based position of the appended table; for example, adding to a
			// section with two tables returns 2.
			return internalList.Add(table);
		}

		public void Clear()
		{
			internalList.Clear();
		}

		public void Insert(int index, ITable table)
		{
			if (table == null) 
			{
				Logger.Log(LogTypes.Error,"Inserting a null table to a TablesSection is forbidden");
				throw this.exceptionFactory.CreateException(ResId.E_VALUE_SET_NULL);
			}
			// The index may range from 0 to Count; anything else makes ArrayList throw
			// ArgumentOutOfRangeException.
			internalList.Insert(index,table);
		}

		public void Remove(ITable table)
		{
			// Only the first equal table is removed; an absent table is silently ignored.
			internalList.Remove(table);
		}

		public void RemoveAt(int index)
		{
			internalList.RemoveAt(index);
		}

		public ITable this[int index]
		{
			get
			{
				// The cast holds because only ITable values can enter the list.
				return (ITable)internalList[index];
			}
		}

		public int Count
		{
			get
			{
				return internalList.Count;
			}
		}
	}
}
