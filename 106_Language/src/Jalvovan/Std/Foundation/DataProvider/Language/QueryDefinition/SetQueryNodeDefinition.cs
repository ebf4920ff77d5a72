/*
 * Represents a set operation of the SetQueryType kind that joins two query definitions, Left and
 * Right, and may carry its own OrderBy. The Left and Right setters reject a null side and a side
 * that has its own OrderBy. When both sides are select queries, the setters also require their
 * select counts to match. Each violation is logged and then thrown through the injected exception
 * factory.
 */
using System;
using JalvoVan.Std.Foundation.Logger;

namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class SetQueryNodeDefinition : ISetQueryNodeDefinition,IQueryDefinition
	{
		private IQueryDefinition left;
		private IQueryDefinition right;
		private SetQueryType type;
        private ISortSection orderBy;
		private IExceptionFactory exceptionFactory;

		public SetQueryNodeDefinition(IQueryDefinition left, SetQueryType setType, IQueryDefinition right,IExceptionFactory factory)
		{
			// The factory must be stored first because the Left and Right setters use it to build
			// their exceptions when the constructor passes invalid input.
			this.exceptionFactory = factory;
			// Right is still null here, so the count check is skipped for Left and made instead
			// when Right is assigned next.
			this.Left = left;
			this.SetType = setType;
			this.Right = right;
		}

		public IQueryDefinition Left
		{
			get
			{
				return left;
			}
			set
			{
				if (value == null) 
				{
					Logger.Log(LogTypes.Error,"Left (queryDefinition) can't be set to null");
					throw this.exceptionFactory.CreateException(ResId.E_VALUE_SET_NULL);
				}
				// Only this set node may be sorted; a child's OrderBy is refused, while the node's
				// own OrderBy property is not checked.
				if (value.OrderBy != null) 
				{
					Logger.Log(LogTypes.Error,"Left (queryDefinition) can't contain an OrderBy section when being set to a SetQuery");
					throw this.exceptionFactory.CreateException(ResId.E_CONSTRAINT_VIOLATED,"IQueryDefinition.OrderBy");
				}
				// The check runs only when both sides are ISelectQueryDefinition; for example, a
				// Left with 3 select items against a Right with 2 throws E_DIFFERENT_COUNT with 3
				// and 2.
				if (!(Right == null) && Right is ISelectQueryDefinition && value is ISelectQueryDefinition
					&& ((ISelectQueryDefinition)value).Select.Count != ((ISelectQueryDefinition)Right).Select.Count)
				{
					Logger.Log(LogTypes.Error,"Left (queryDefinition) can't contain a different count of select attributes from Right when being set to a SetQuery");
					throw this.exceptionFactory.CreateException(ResId.E_DIFFERENT_COUNT,"IQueryDefinition.Select.Count"
						,((ISelectQueryDefinition)value).Select.Count,((ISelectQueryDefinition)Right).Select.Count);
				}
				this.left = value;
			}
		}

		public SetQueryType SetType
		{
			get
			{
				return type;
			}
			set
			{
				this.type = value;
			}
		}
		
		public IQueryDefinition Right
		{
			get
			{
				return right;
			}
			set
			{
				if (value == null) 
				{
					Logger.Log(LogTypes.Error,"Right (queryDefinition) can't be set to null");
					throw this.exceptionFactory.CreateException(ResId.E_VALUE_SET_NULL);
				}
				if (value.OrderBy != null) 
				{
					Logger.Log(LogTypes.Error,"Right (queryDefinition) can't contain an OrderBy section when being set to a SetQuery");
					throw this.exceptionFactory.CreateException(ResId.E_CONSTRAINT_VIOLATED,"IQueryDefinition.OrderBy");
				}
				// This mirrors the Left check: a Right with 2 select items against a Left with 3
				// throws E_DIFFERENT_COUNT with 2 and 3.
				if (!(Left == null) && Left is ISelectQueryDefinition && value is ISelectQueryDefinition
					&& ((ISelectQueryDefinition)value).Select.Count != ((ISelectQueryDefinition)Left).Select.Count)
				{
					Logger.Log(LogTypes.Error,"Right (queryDefinition) can't contain a different count of select attributes from Left when being set to a SetQuery");
					throw this.exceptionFactory.CreateException(ResId.E_DIFFERENT_COUNT,"IQueryDefinition.Select.Count"
						,((ISelectQueryDefinition)value).Select.Count,((ISelectQueryDefinition)Left).Select.Count);
				}
				this.right = value;
			}
		}

		/// <summary>
		/// This is stored without validation and may be null.
		/// </summary>
		public ISortSection OrderBy
		{
			get
			{
				return orderBy;
			}
			set
			{
				this.orderBy = value;
			}
		}

	}
}
