/*
 * Declares the date filter options and the contract that date definitions and their decorators
 * implement.
 */
using System;

namespace JalvoVan.Std.Filters.Interfaces
{
	public enum DateEffectivityOptionsEnum
	{
		/// <summary>
		/// Value 0 is the enum default; the date classes treat this option as empty.
		/// </summary>
		NoFilter = 0,
		Date = 1,
		Now = 2,
		Range = 3
	}

	public interface IDateEffectivityDefinition: IFilterDefinition
	{
		System.DateTime DateFrom {get; set;}
		System.DateTime DateTo {get; set;}
		string DateFormat { get; }
		DateEffectivityOptionsEnum DateOptions {get; set;}
		bool AllowOverlapping {get; set;}
	}
}
