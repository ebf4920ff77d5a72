/*
 * Holds the settings of a date filter: a from/to pair, a format string, an option and an overlap
 * flag. Each settable value, when assigned something different from what it holds, raises a change
 * notification through one private ChangeNotifier. BeginUpdate, EndUpdate and the OnChanged event
 * all forward to that same notifier. IsEmpty looks only at the option, so the dates are ignored
 * when the option is NoFilter.
 */
using System;
using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Filters
{
	public class DateEffectivityFilter: IDateEffectivityDefinition, IChangeNotify
	{
		private System.DateTime dateTimeFrom;
		private System.DateTime dateTimeTo;
		private DateEffectivityOptionsEnum dateOptions;
		private bool allowOverlapping;
		private readonly string dateFormat;
		/// <summary>
		/// Created with the filter and never replaced, so every subscriber and every
		/// BeginUpdate/EndUpdate call reaches the same notifier.
		/// </summary>
		private readonly ChangeNotifier notifier = new ChangeNotifier();

		public DateEffectivityFilter(System.DateTime from, System.DateTime to, string dateFormat,  DateEffectivityOptionsEnum options, bool allowOverLap)
		{
			dateTimeFrom = from;
			dateTimeTo = to;
			this.dateFormat = dateFormat;
			dateOptions = options;
			allowOverlapping = allowOverLap;
		}

		public override string ToString()
		{
			// Uses DateTime's default formatting, not the stored dateFormat, so the output does
			// not follow the filter's format.
			return  dateTimeFrom.ToString() + " - " +  dateTimeTo.ToString(); 
		}

		#region Implementation of IDateEffectivity
		public System.DateTime DateFrom
		{
			get {return dateTimeFrom;}
			set
			{
				// The comparison keeps a repeated assignment of the same date from raising
				// OnChanged.
				if(dateTimeFrom!=value)
				{
					dateTimeFrom = value;
					notifier.InvokeOnChanged();
				}
			}
		}

		public System.DateTime DateTo
		{
			get {return dateTimeTo;}
			set
			{
				if(dateTimeTo!=value)
				{
					dateTimeTo = value;
					notifier.InvokeOnChanged();
				}
			}
		}

		public string DateFormat
		{
			get {return dateFormat;}
		}

		public DateEffectivityOptionsEnum DateOptions
		{
			get {return dateOptions;}
			set
			{
				if(dateOptions!=value)
				{
					dateOptions = value;
					notifier.InvokeOnChanged();
				}
			}
		}

		public bool AllowOverlapping
		{
			get {return allowOverlapping;}
			set
			{
				if(allowOverlapping!=value)
				{
					allowOverlapping = value;
					notifier.InvokeOnChanged();
				}
			}
		}

		/// <summary>
		/// Only the NoFilter option counts as empty; a Date or Range option with default dates
		/// still returns false.
		/// </summary>
		public bool IsEmpty()
		{
			return dateOptions==DateEffectivityOptionsEnum.NoFilter;
		}
		#endregion
		#region Implementation of IChangeNotify
		public void BeginUpdate()
		{
			notifier.BeginUpdate();
		}

		public void EndUpdate()
		{
			notifier.EndUpdate();
		}

		/// <summary>
		/// The custom accessors attach handlers directly to the notifier, so the filter keeps no
		/// handler list of its own.
		/// </summary>
		public event Data.Interfaces.ChangedEventHandler OnChanged
		{
			add
			{
				notifier.OnChanged += value;
			}
			remove
			{
				notifier.OnChanged -= value;
			}
		}
		#endregion
	}
}
