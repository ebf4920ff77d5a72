/*
 * Looks up an ISmClassAttribute by column name; internal to this assembly.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.VC.Data.Object
{
	interface IClassAttributeProvider
	{
		ISmClassAttribute GetClassAttribute(string columnName);
	}
}
