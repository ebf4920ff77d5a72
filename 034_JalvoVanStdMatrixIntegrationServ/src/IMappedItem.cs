/*
 * Common shape of a mapped record: an int id, a short class id, a type, and string attribute pairs
 * added one by one.
 */
using System;
using System.Collections.Generic;

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
	public interface IMappedItem
	{
		int Id
		{
			get;
			set;
		}

		short ClassId
		{
			get;
			set;
		}

		string Type
		{
			get;
			set;
		}

		KeyValuePair<string, string>[] Attributes
		{
			get;
		}

		void AddAttribute(string AttributeName, string AttributeValue);
	}
}
