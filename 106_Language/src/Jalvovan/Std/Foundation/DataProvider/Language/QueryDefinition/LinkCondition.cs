/*
 * Holds a condition that is identified only by a link name, which must be neither null nor "". The
 * constructor goes through the same checked setter.
 */
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using JalvoVan.Std.Foundation.Logger;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class LinkCondition : ILinkCondition
	{
		private string linkName;
		private IExceptionFactory exceptionFactory;

		public LinkCondition(string linkName, IExceptionFactory factory)
		{
			exceptionFactory = factory;
			LinkName = linkName;
		}

		public string LinkName
		{
			get
			{
				return linkName;
			}
			set
			{
				// A name made only of whitespace, such as " ", is still accepted.
				if ( value == null || value == "")
				{
					Logger.Log(LogTypes.Error, "LinkName can't be set to null or empty string");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrUnexpectedNullObject);
				}
				linkName = value;
			}
		}
	}
}
