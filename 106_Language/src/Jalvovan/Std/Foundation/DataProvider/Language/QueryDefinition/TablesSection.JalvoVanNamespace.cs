/*
 * Keeps an ordered list of ITable entries in an untyped ArrayList. Add and Insert refuse null by
 * logging an error and throwing the factory's ArgumentOutOfRange exception.
 */
using System;
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class TablesSection : ITablesSection
	{
		private System.Collections.ArrayList internalList;
		private IExceptionFactory exceptionFactory;

		public TablesSection(IExceptionFactory factory)
		{
			this.exceptionFactory = factory;
			this.internalList = new System.Collections.ArrayList();
		}

		#region IList Members
		
		public System.Int32 Add(ITable table)
		{
			if (table == null) {
				Logger.Logger.Log(LogTypes.Error, "Adding a null table to a TablesSection is forbidden");
				throw this.exceptionFactory.CreateException(DataProviderExceptionsReasons.ArgumentOutOfRange);
			}
			// Returns the new item's index from ArrayList.Add; the same table may be added more
			// than once.
			return this.internalList.Add(table);
		}

		public void Clear()
		{
			this.internalList.Clear();
		}

		public void Insert(System.Int32 index, ITable table)
		{
			if (table == null) {
				Logger.Logger.Log(LogTypes.Error, "Inserting a null table to a TablesSection is forbidden");
				throw this.exceptionFactory.CreateException(DataProviderExceptionsReasons.ArgumentOutOfRange);
			}
			this.internalList.Insert(index, table);
		}

		public void Remove(ITable table)
		{
			// Removes the first entry equal to the argument and silently ignores one that is
			// absent.
			this.internalList.Remove(table);
		}

		public void RemoveAt(System.Int32 index)
		{
			// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from ArrayList.
			this.internalList.RemoveAt(index);
		}

		public ITable this[System.Int32 index] {
			get { 
				return (ITable) this.internalList[index];
			}
		}

		public System.Int32 Count {
			get {
				return this.internalList.Count;
			}
		}
		#endregion
	}
}
