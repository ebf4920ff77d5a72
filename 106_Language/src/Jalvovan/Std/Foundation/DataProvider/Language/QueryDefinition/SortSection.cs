/*
 * Keeps an ordered list of IOrderExpression items in a non-generic ArrayList and refuses null on
 * Add and Insert. Remove, RemoveAt and the indexer pass straight to the list, so their index and
 * missing-item behaviour is that of ArrayList.
 */
using System.Collections;
using JalvoVan.Std.Foundation.Logger;

namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class SortSection : ISortSection
	{
		private ArrayList internalList;
		private IExceptionFactory exceptionFactory;

		public SortSection(IExceptionFactory factory)
		{
			this.exceptionFactory = factory;
			this.internalList = new ArrayList();
		}

		public int Add(IOrderExpression expression)
		{
			if (expression == null) 
			{
				Logger.Log(LogTypes.Error,"Adding a null expression to a SortSection is forbidden");
				throw this.exceptionFactory.CreateException(ResId.E_VALUE_SET_NULL);
			}
			// ArrayList.Add returns the zero-based position of the new item; for example, the
			// first Add returns 0.
			return internalList.Add(expression);
		}

		public void Clear()
		{
			internalList.Clear();
		}

		public void Insert(int index, IOrderExpression expression)
		{
			if (expression == null) 
			{
				Logger.Log(LogTypes.Error,"Inserting a null expression to a SortSection is forbidden");
				throw this.exceptionFactory.CreateException(ResId.E_VALUE_SET_NULL);
			}
			// The index may range from 0 to Count; any other value makes ArrayList throw
			// ArgumentOutOfRangeException.
			internalList.Insert(index,expression);
		}

		public void Remove(IOrderExpression expression)
		{
			// This removes the first equal item and does nothing if none is found.
			internalList.Remove(expression);
		}

		public void RemoveAt(int index)
		{
			internalList.RemoveAt(index);
		}

		public IOrderExpression this[int index]
		{
			get
			{
				// The cast holds because Add and Insert accept only IOrderExpression values.
				return (IOrderExpression)internalList[index];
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
