/*
 * Keeps an ordered list of select expressions together with a Distinct flag that starts as false.
 * Add and Insert refuse null with a logged ErrUnexpectedNullObject. The other members pass
 * straight to the backing ArrayList, so an index out of range raises the list's own exception.
 */
using System;
using System.Collections;
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class SelectSection: ISelectSection
	{
		private Boolean distinct;
		private ArrayList internalList;
		private IExceptionFactory exceptionFactory;

		public SelectSection(IExceptionFactory factory)
		{
			exceptionFactory = factory;
			distinct = false;
			internalList = new ArrayList();
		}

		public Boolean Distinct
		{
			get
			{
				return distinct;
			}
			set
			{
				distinct = value;
			}
		}

		public Int32 Add(ISelectExpression expression)
		{
			if(expression ==null)
			{
				Logger.Log(LogTypes.Error, "Adding a null expression to a SelectSection is Forbidden");
				throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
			}
			// Returns the zero-based position of the new item, for example 2 for the third Add.
			return internalList.Add(expression);
		}

		public void Clear()
		{
			internalList.Clear();
		}

		public void Insert(Int32 index, ISelectExpression expression)
		{
			if ( expression == null ){
				Logger.Log(LogTypes.Error, "Inserting a null expression to a SelectSection is Forbidden");
				throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
			}
			// The index must be between 0 and Count inclusive, and an index equal to Count
			// appends.
			internalList.Insert(index, expression);
		}

		public void Remove(ISelectExpression expression)
		{
			// Only the first matching item is removed, and a missing item is ignored.
			internalList.Remove(expression);
		}

		public void RemoveAt(Int32 index)
		{
			internalList.RemoveAt(index);
		}


		public ISelectExpression this[Int32 index]
		{
			get
			{
				// The cast holds because Add and Insert only take ISelectExpression values.
				return (ISelectExpression)internalList[index];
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
