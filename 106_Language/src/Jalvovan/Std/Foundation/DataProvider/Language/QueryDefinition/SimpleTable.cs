/*
 * Holds a table reference made of a name, an optional schema and an optional alias. Only Name is
 * validated: it must be neither null nor empty.
 */
using System;
using JalvoVan.Std.Foundation.Logger;

namespace Jalvovan.Std.Foundation.DataProvider.Language.QueryDefinition
{
	internal class SimpleTable : ISimpleTable
	{
		private string alias;
		private string name;
		private IExceptionFactory exceptionFactory;
		private string schema;

		public SimpleTable(string name,string schema,IExceptionFactory factory)
		{
			// The factory is stored before Name is set because the Name setter needs it to throw
			// on a null or empty name.
			this.exceptionFactory = factory;
			this.Name = name;
			this.Schema = schema;
		}

		public string Alias
		{
			get
			{
				return alias;
			}
			set
			{
				this.alias = value;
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

		public string Schema
		{
			get
			{
				return schema;
			}
			set
			{
				// Schema and Alias accept any value, including null.
				this.schema = value;
			}
		}
	}
}
