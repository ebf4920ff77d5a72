/*
 * Exposes the machine's current local time, DateTime.Now, through IDateService.
 */
using System;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Filters
{
	public class DateService : IDateService
	{
		#region IDateService Members

		public DateTime Now
		{
			get { return DateTime.Now; }
		}

		#endregion
	}
}
