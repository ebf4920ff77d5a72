/*
 * Combines a left and a right condition with a LogicalOperator. Both operands must be non-null,
 * and each setter logs and throws ErrUnexpectedNullObject from the given factory when one is
 * missing. The operator itself is stored as given, without any check.
 */
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class LogicalCondition : ILogicalCondition
	{
		private LogicalOperator lOperator;
		private ICondition left;
		private ICondition right;
		private IExceptionFactory exceptionFactory;

		public LogicalCondition(ICondition left, LogicalOperator logicalOperator, ICondition right, IExceptionFactory factory)
		{
			// The factory is stored before Left and Right are assigned, because their setters
			// throw through it.
			exceptionFactory = factory;
			Left = left;
			Operator = logicalOperator;
			Right = right;
		}

		public ICondition Left

		{
			get
			{
				return left;
			}
			set
			{
				if ( value == null )
				{
					Logger.Log(LogTypes.Error, "Left (condition) can't be set to null");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
				}
				left = value;
			}
		}

		public LogicalOperator Operator
		{
			get
			{
				return lOperator;
			}
			set
			{
				// Any LogicalOperator value is kept, including a cast integer that is not one of
				// the enum's named members.
				lOperator = value;
			}
		}

		public ICondition Right
		{
			get
			{
				return right;
			}
			set
			{
				if ( value == null )
				{
					Logger.Log(LogTypes.Error, "Right (condition) can't be set to null");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
				}
				right = value;
			}
		}

	}
}
