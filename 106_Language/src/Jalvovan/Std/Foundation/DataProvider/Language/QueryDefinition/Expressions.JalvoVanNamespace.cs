/*
 * Keeps an ordered list of IExpression items in an untyped ArrayList. Add and Insert refuse null
 * by logging an error and throwing the factory's ArgumentOutOfRange exception. Those are the only
 * ways in, so the indexer's cast never meets a null.
 */
using System;
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class Expressions : IExpressions
	{

		private System.Collections.ArrayList internalList;
		private IExceptionFactory exceptionFactory;
		
		#region IList Members
		public Expressions(IExceptionFactory factory)
		{
			this.exceptionFactory = factory;
			this.internalList = new System.Collections.ArrayList();
		}

		public System.Int32 Add(IExpression expression)
		{
			if (expression == null) {
				Logger.Logger.Log(LogTypes.Error, "Adding a null expression to an Expressions instance is forbidden");
				throw this.exceptionFactory.CreateException(DataProviderExceptionsReasons.ArgumentOutOfRange);
			}
			// Returns the new item's zero-based index, e.g. 2 when two items are already present;
			// duplicates are kept.
			return this.internalList.Add(expression);
		}

		public void Clear()
		{
			this.internalList.Clear();
		}

		public void Insert(System.Int32 index, IExpression expression)
		{
			if (expression == null) {
				Logger.Logger.Log(LogTypes.Error, "Inserting a null expression to an Expressions instance is forbidden");
				throw this.exceptionFactory.CreateException(DataProviderExceptionsReasons.ArgumentOutOfRange);
			}
			this.internalList.Insert(index, expression);
		}

		public void Remove(IExpression expression)
		{
			// Only the first equal item is removed; one that is absent is ignored.
			this.internalList.Remove(expression);
		}

		public void RemoveAt(System.Int32 index)
		{
			this.internalList.RemoveAt(index);
		}

		public IExpression this[System.Int32 index] {
			get { 
				// An index outside 0 to Count-1 makes ArrayList throw its own
				// ArgumentOutOfRangeException.
				return (IExpression) this.internalList[index];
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
