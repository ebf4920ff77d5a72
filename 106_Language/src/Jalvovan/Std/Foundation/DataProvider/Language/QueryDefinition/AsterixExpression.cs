/*
 * Holds one unchecked From string for an asterisk expression. The setter stores any value,
 * including null, and the field stays null until it is assigned.
 */
using System;
using Jalvovan.Std.Foundation.DataProvider;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
using JalvoVan.Std.Foundation.Logger;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class AsterixExpression : IAsterixExpression
	{
		private string from;
		public AsterixExpression()
		{
		}

		public String From
		{
			get
			{
				return from;
			}
			set
			{
				from = value;
			}
		}

	}
}
