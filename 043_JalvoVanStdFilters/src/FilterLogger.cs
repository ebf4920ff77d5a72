/*
 * Holds shared logging values: two start and end marker strings, and four static Context objects,
 * each built once from a fixed category name.
 */
using JalvoVan.Std.Foundation.Logger;
using System;

namespace JalvoVan.Std.Filters
{
	public class FilterLogger
	{
		public const String strStart	= " - Start: ";
		public const String strEnd		= " - End ";

		/// <summary>
		/// Static initializers run once per type, so every caller shares these same Context
		/// instances.
		/// </summary>
		static public Context elcFilterEffectivity	= new Context("JalvoVan.Std.Filters");
		static public Context elcFilterEditor		= new Context("JalvoVan.Std.FilterEditor");
		static public Context elcFilterUILogic      = new Context("JalvoVan.Std.Filters.UI.Logic");
        static public Context elcFilterJalvoVan     = new Context("JalvoVan.Std.Filters.jalvoVan");
	}
}
