/*
 * Wraps one inner condition. Null and link conditions are both refused with ErrInvalidParameter,
 * in the constructor as well as in later assignments.
 */
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class NotCondition : INotCondition
	{
		private ICondition condition;
		private IExceptionFactory exceptionFactory;

		public NotCondition(ICondition condition, IExceptionFactory factory)
		{
			exceptionFactory = factory;
			Condition = condition;
		}

		public ICondition Condition
		{
			get
			{
				return condition;
			}
			set
			{
				// The refused value is passed to the factory as the exception argument, so for the
				// null case that argument is null itself.
				if (  value == null || value is ILinkCondition )
				{
					Logger.Log(LogTypes.Error, "Condition can't be set to null, nor LinkCondiotion");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrInvalidParameter,value);
				}
				condition = value;
			}
		}
	}
}
