/*
 * Exposes two read-only class sets for an object grid: classes and link classes.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.VC.Data.Controls
{
	public interface IObjectGridDataInfo
	{
		ISmClasses Classes { get; }
		ISmClasses LinkClasses { get; }
	}
}
