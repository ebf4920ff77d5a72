/*
 * Holds a literal value tagged with a ConstType and makes sure the stored object's runtime type
 * matches that tag. On a mismatch it logs the error and throws through the exception factory it
 * was given.
 */
using System;
using Jalvovan.Std.Foundation.DataProvider;
using JalvoVan.Std.Foundation.DataProvider.Interfaces;
using Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition;
using JalvoVan.Std.Foundation.Logger;
namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class ConstExpression : IConstExpression
	{
		private ConstType type;

		private object objValue;
		private IExceptionFactory exceptionFactory;

		/// <summary>
		/// The factory is stored first and Type is set before Value, because the Value setter
		/// checks against the current type and needs the factory when it throws.
		/// </summary>
		public ConstExpression(ConstType type, object constValue, IExceptionFactory excFactory)
		{
			this.exceptionFactory = excFactory;
			Type = type;
			Value = constValue;
		}

		public ConstType Type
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

		public object Value
		{
			get
			{
				return objValue;
			}
			set
			{
				// Accepted pairs are a string with String; an Int32, Int64 or Double with Number;
				// and a DateTime with Date. For example (Number, 5) passes, while (Number, 5f) or
				// (Date, "x") throws, and null matches no pair.
				if ( (value is string && type == ConstType.String) ||
					((value is Int32 || value is Int64 || value is Double) && type == ConstType.Number) ||
					(value is DateTime && type == ConstType.Date) )
				{
					this.objValue = value;
				}
				else
				{
					Logger.Log(LogTypes.Error, "Trying to set a Value to ConstExpression not matching the Type");
					throw exceptionFactory.CreateException((int)JalvoVanExceptionNumbers.ErrParameter, value, type);
				}
			}
		}

	}
}
