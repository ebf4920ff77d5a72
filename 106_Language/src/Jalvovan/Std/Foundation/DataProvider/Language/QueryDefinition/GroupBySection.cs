/*
 * Keeps the ordered list of grouping expressions and admits only table, function or operator
 * expressions. Null is refused with ErrUnexpectedNullObject. Any other expression kind is refused
 * with ErrParameter, which carries the actual type and a text naming the allowed kinds. Add and
 * Insert apply the same two checks, while removal, indexing and Count go straight to the backing
 * ArrayList, so they do no checking of their own.
 */
using System;
using System.Collections;
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
public class GroupBySection: IGroupBySection
	{
		private ArrayList internalList;
		private IExceptionFactory exceptionFactory;

		public GroupBySection(IExceptionFactory factory)
		{
			exceptionFactory = factory;
			internalList = new ArrayList();
		}

		public Int32 Add(IExpression expression)
		{
			if ( expression == null )
			{
				Logger.Log(LogTypes.Error, "Adding a null expression to a GroupBySection is forbidden");
				throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
			}
			// The null test must come before this one, because the rejection path calls GetType on
			// the argument and that would fail on null.
			if (! ( expression is ITableExpression || expression is IFunctionExpression || expression is IOperatorExpression ) )
			{
				Logger.Log(LogTypes.Error, "Expression of type {0} can't be added to a GroupBySection",expression.GetType());
				throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrParameter,
					expression.GetType(), "ITableExpression or IFunctionExpression or IOperatorExpression");
			}
			// Returns the zero-based index of the added expression, for example 0 for the first
			// one.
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
				Logger.Log(LogTypes.Error, "Inserting a null expression to a GroupBySection is forbidden");
				throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
			}
			// This is the same rule as in Add, so Insert cannot slip in an expression that Add
			// would refuse.
			if (! ( expression is ITableExpression || expression is IFunctionExpression || expression is IOperatorExpression ) )
			{
				Logger.Log(LogTypes.Error, "Expression of type {0} can't be inserted to a GroupBySection",expression.GetType());
				throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrParameter,
					expression.GetType(), "ITableExpression or IFunctionExpression or IOperatorExpression");
			}
			// The index must lie between 0 and Count inclusive, or the ArrayList throws. For
			// example, with 2 items, index 2 appends and index 3 throws.
			internalList.Insert(index, expression);
		}

		public void Remove(IExpression expression)
		{
			internalList.Remove(expression);
		}

		public void RemoveAt(Int32 index)
		{
			// The index must lie between 0 and Count - 1. Unlike Insert, an index equal to Count
			// throws here.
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
