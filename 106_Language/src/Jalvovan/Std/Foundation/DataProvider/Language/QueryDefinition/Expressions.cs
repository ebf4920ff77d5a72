/*
 * Keeps an ordered list of expressions in an ArrayList and refuses null entries in both Add and
 * Insert, logging the error and throwing ErrUnexpectedNullObject from the given factory. Remove,
 * RemoveAt, the indexer and Count pass straight to the list, so a bad index raises the list's own
 * exception.
 */
using System;
using System.Collections;
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class Expressions: IExpressions
	{
		private ArrayList internalList;
		private IExceptionFactory exceptionFactory;

		public Expressions(IExceptionFactory factory)
		{
			exceptionFactory = factory;
			internalList = new ArrayList();
		}

		public Int32 Add(IExpression expression)
		{
			if ( expression == null )
			{
				Logger.Log(LogTypes.Error, "Adding a null expression to an Expressions instance is forbidden");
				throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
			}
			// Returns the zero-based position of the new item, for example 0 for the first Add and
			// 1 for the second.
			return internalList.Add(expression);
		}

		public void Clear()
		{
			internalList.Clear();
		}

		public void Insert(Int32 index, IExpression expression)
		{
			if ( expression == null )
			{
				Logger.Log(LogTypes.Error, "Inserting a null expression to an Expressions instance is forbidden");
				throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
			}
			internalList.Insert(index, expression);
		}

		public void Remove(IExpression expression)
		{
			// Removes only the first matching item, and a missing item is ignored without error.
			internalList.Remove(expression);
		}

		public void RemoveAt(Int32 index)
		{
			internalList.RemoveAt(index);
		}


		public IExpression this[Int32 index]
		{
			get
			{
				return (IExpression)internalList[index];
			}
		}

		public Int32 Count
		{
			get
			{
				return internalList.Count;
			}
		}
	}
}
