/*
 * Gives a date definition an editable working copy. The constructor snapshots the source's four
 * settable values, and the setters change only that copy. ApplyChanges writes the copy back to the
 * source, and CancelChanges reloads it from the source. DateFormat is read straight from the
 * source because it cannot be edited.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Filters
{
	public class DateEffectivityFilterDecorator: IEditableFilterDefinition, IDateEffectivityDefinition
	{
		private readonly IDateEffectivityDefinition sourceFilter;
		private bool allowOverlapping;
		private DateEffectivityOptionsEnum dateOptions;
		private System.DateTime dateTo;
		private System.DateTime dateFrom;

		public DateEffectivityFilterDecorator(IDateEffectivityDefinition filter)
		{
			sourceFilter = filter;
			InitInternalData();
		}

		private void InitInternalData()
		{
			allowOverlapping = sourceFilter.AllowOverlapping;
			dateOptions = sourceFilter.DateOptions;
			dateTo = sourceFilter.DateTo;
			dateFrom = sourceFilter.DateFrom;
		}

		#region IDateEffectivityDefinition Members

		public System.DateTime DateFrom
		{
			get {return dateFrom;}
			set {dateFrom = value;}
		}

		public System.DateTime DateTo
		{
			get {return dateTo;}
			set {dateTo = value;}
		}

		public string DateFormat
		{
			get { return sourceFilter.DateFormat; }
		}

		public DateEffectivityOptionsEnum DateOptions
		{
			get {return dateOptions;}
			set {dateOptions = value; }
		}

		public bool AllowOverlapping
		{
			get {return allowOverlapping;}
			set {allowOverlapping = value; }
		}

		/// <summary>
		/// Reads the local copy, so the result reflects edits that have not been applied yet.
		/// </summary>
		public bool IsEmpty()
		{
			return dateOptions==DateEffectivityOptionsEnum.NoFilter;
		}

		#endregion

		#region IEditableFilterDefinition Members

		public void ApplyChanges()
		{
			// If the source is a DateEffectivityFilter, each assignment that changes a value
			// raises its own OnChanged, so one apply can fire up to four notifications.
			sourceFilter.AllowOverlapping = allowOverlapping;
			sourceFilter.DateOptions = dateOptions;
			sourceFilter.DateTo = dateTo;
			sourceFilter.DateFrom = dateFrom;
		}

		public void CancelChanges()
		{
			// Rereads the source, discarding every edit made since construction or since the last
			// reload.
			InitInternalData();
		}

		#endregion
	}
}
