/*
 * Holds the ordered list of selected expressions plus a Distinct flag that starts false. Items
 * live in an untyped ArrayList. Add and Insert log and throw the factory's ArgumentOutOfRange
 * exception for null, so every stored item is a non-null ISelectExpression and the indexer's cast
 * holds.
 */
using System;
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class SelectSection : ISelectSection
	{
		private bool distinct;
		private System.Collections.ArrayList internalList;
		private IExceptionFactory exceptionFactory;
		
		public SelectSection(IExceptionFactory factory)
		{
			this.exceptionFactory = factory;
			this.distinct = false;
			this.internalList = new System.Collections.ArrayList();
		}

		#region ISelectSection Members
		public bool Distinct {
			get {
				return distinct;
			}
			set {
				distinct = value;
			}
		}

		public System.Int32 Add(ISelectExpression expression)
		{
			if (expression == null) {
				Logger.Logger.Log(LogTypes.Error, "Adding a null expression to a SelectSection is Forbidden");
				throw this.exceptionFactory.CreateException(DataProviderExceptionsReasons.ArgumentOutOfRange);
			}
			// Returns the zero-based position of the added item, e.g. 3 when three items are
			// already present; duplicates are kept.
			return this.internalList.Add(expression);
		}

		public void Clear()
		{
			this.internalList.Clear();
		}

		public void Insert(System.Int32 index, ISelectExpression expression)
		{
			if (expression == null) {
				Logger.Logger.Log(LogTypes.Error, "Inserting a null expression to a SelectSection is Forbidden");
				throw this.exceptionFactory.CreateException(DataProviderExceptionsReasons.ArgumentOutOfRange);
			}
			// An index below 0 or above Count makes ArrayList throw its own
			// ArgumentOutOfRangeException, not the factory's exception.
			this.internalList.Insert(index, expression);
		}

		public void Remove(ISelectExpression expression)
		{
			this.internalList.Remove(expression);
		}

		public void RemoveAt(System.Int32 index)
		{
			this.internalList.RemoveAt(index);
		}

		public ISelectExpression this[System.Int32 index] {
			get { 
				return (ISelectExpression) this.internalList[index];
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
