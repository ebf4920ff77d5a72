/*
 * Internal two-value enum; SuperClass, at 0, is the default filter type.
 */
using System;

namespace JalvoVan.Std.VC.Data.Object
{
    enum FilterTypeEnum
	{
		SuperClass = 0,
		ProductView = 1
	}
}
