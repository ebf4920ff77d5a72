/*
 * Holds a Name and a From string, and each setter requires its value to be non-null and non-empty.
 * The constructor sets only Name, so From stays null until assigned. Once From is assigned, it
 * cannot be set back to null or empty.
 */
using System;
using JalvoVan.Std.Foundation.Logger;

namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class TableExpression : ITableExpression
	{
		private string from;
		private string name;
		private IExceptionFactory exceptionFactory;

		public TableExpression(string name,IExceptionFactory factory)
		{
			// The factory is stored first because the Name setter throws through it on a null or
			// empty name.
			this.exceptionFactory = factory;
			this.Name = name;
		}
	
		public string From
		{
			get
			{
				return from;
			}
			set
			{
				if (value == null || value == String.Empty) 
				{
					Logger.Log(LogTypes.Error,"From can't be set to null, nor to an empty string");
					throw this.exceptionFactory.CreateException(ResId.E_VALUE_SET_NULL);
				}
				this.from = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				if (value == null || value == String.Empty) 
				{
					Logger.Log(LogTypes.Error,"Name can't be set to null, nor to an empty string");
					throw this.exceptionFactory.CreateException(ResId.E_VALUE_SET_NULL);
				}
				this.name = value;
			}
		}

	}
}
