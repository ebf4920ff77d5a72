/*
 * Names a link for a condition and keeps that name non-empty. The constructor routes through the
 * LinkName setter, which logs and throws for null or an empty string.
 */
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class LinkCondition : ILinkCondition
	{

		private string linkName;
		private IExceptionFactory exceptionFactory;
		
		public LinkCondition(string linkName, IExceptionFactory factory)
		{
			// Set first because the LinkName setter uses it.
			this.exceptionFactory = factory;
			this.LinkName = linkName;
		}

		#region ILinkCondition Members

		public string LinkName {
			get {
				return linkName;
			}
			set {
				if (value == null || value == "") {
					Logger.Logger.Log(LogTypes.Error, "LinkName can't be set to null or empty string");
					throw this.exceptionFactory.CreateException(DataProviderExceptionsReasons.ArgumentOutOfRange);
				}
				linkName = value;
			}
		}
		#endregion
	}
}
