/*
 * Combines a left table, a join type, a right table and a condition into one join node. Both
 * tables and the condition are required, and each setter logs and throws ErrUnexpectedNullObject
 * on null. The join type is stored without a check.
 */
using System;
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class JoinTable : IJoinTable
	{
		private JoinType type;
		private ITable left;
		private ITable right;
		private ICondition condition;
		private IExceptionFactory exceptionFactory;

		public JoinTable(ITable left, JoinType type, ITable right, ICondition condition, IExceptionFactory factory)
		{
			// The factory is assigned first, and the setters then run in the order Left, Type,
			// Right, Condition. So if more than one argument is null, the first null among left,
			// right and condition decides which error is logged.
			exceptionFactory = factory;
			Left = left;
			Type = type;
			Right = right;
			Condition = condition;
		}
			
		public JoinType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public ITable Left
		{
			get
			{
				return left;
			}
			set
			{
				if ( value == null )
				{
					Logger.Log(LogTypes.Error, "Left (table) can't be set to null");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
				}
				left = value;
			}
		}

		public ITable Right
		{
			get
			{
				return right;
			}
			set
			{
				if ( value == null )
				{
					Logger.Log(LogTypes.Error, "Right (table) can't be set to null");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
				}
				right = value;
			}
		}

		public ICondition Condition
		{
			get
			{
				return condition;
			}
			set
			{
				// No join can be built without a condition, because both the constructor and later
				// assignments pass through this null check.
				if ( value == null )
				{
					Logger.Log(LogTypes.Error, "Condition can't be set to null");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
				}
				condition = value;
			}
		}

	}
}
