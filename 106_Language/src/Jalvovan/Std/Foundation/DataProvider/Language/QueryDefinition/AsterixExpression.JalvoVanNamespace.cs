/*
 * Holds one From string for an IAsterixExpression; nothing about it is checked.
 */
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class AsterixExpression : IAsterixExpression
	{

		/// <summary>
		/// Starts null, and any value, empty included, is accepted.
		/// </summary>
		private string from;
		
		public AsterixExpression()
		{
		}
		#region IAsterixExpression Members

		public string From {
			get {
				return from;
			}
			set {
				from = value;
			}
		}
		#endregion
	}
}
