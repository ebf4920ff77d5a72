/*
 * Holds unit, date and revision effectivity filter settings, each kind as a plain filter object
 * and as an editable decorator that wraps one. A decorator copies the wrapped filter's values into
 * its own fields when it is built, and edits change only those copies until ApplyChanges writes
 * them back; CancelChanges discards them by reading the source again. Format and pattern strings
 * are never copied and are read straight from the source. The plain date filter calls a
 * ChangeNotifier from a setter only when the value actually changes, and it forwards its update
 * brackets and its event to that same notifier. IsEmpty counts a unit or date filter as empty when
 * its option is NoFilter, and a revision filter as empty when its option is None and both part
 * strings are null.
 */
using System;

using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters.Interfaces;


namespace JalvoVan.Std.Bom.JalvoVan
{
    /// <summary>
    /// Editable wrapper over a unit effectivity definition that keeps pending copies of the options
    /// and the range.
    /// </summary>
    public class UnitEffectivityFilterDecorator : 	IUnitEffectivityDefinition
    													,
    													IEditableFilterDefinition,
    													IFilterDefinition,
    													IEditable
    {
        /// <summary>
        /// Read when the decorator is built, on CancelChanges and for the pattern, and written only
        /// by ApplyChanges.
        /// </summary>
        private readonly IUnitEffectivityDefinition sourceFilter;
        
        /// <summary>
        /// Pending copies that may differ from the source until ApplyChanges or CancelChanges is
        /// called.
        /// </summary>
        private UnitEffectivityOptionsEnum unitOptions;
        private string unitFrom;
        private string unitTo;


        /// <summary>
        /// Reads the source right away, so a null filter throws a NullReferenceException here
        /// rather than later.
        /// </summary>
        public UnitEffectivityFilterDecorator(IUnitEffectivityDefinition filter)
        {
            sourceFilter = filter;

            InitInternalData();
        }

        /// <summary>
        /// Overwrites all three pending fields from the source; both the constructor and
        /// CancelChanges use it.
        /// </summary>
        private void InitInternalData()
        {
            unitOptions = sourceFilter.UnitOptions;
            unitFrom = sourceFilter.UnitFrom;
            unitTo = sourceFilter.UnitTo;
        }

		#region IUnitEffectivityDefinition Members

		public string UnitTo
		{
			get { return unitTo; }
			set { unitTo = value; }
		}

		public string UnitFrom
		{
			get { return unitFrom; }
			set { unitFrom = value; }
		}

		/// <summary>
		/// Has no setter and no copy, so it shows the source's current pattern even while edits are
		/// still pending.
		/// </summary>
		public string UnitEffectivityPattern
		{
			get { return sourceFilter.UnitEffectivityPattern; }
		}
		
		public UnitEffectivityOptionsEnum UnitOptions
		{
			get
			{
				return unitOptions;
			}
			set
			{
				unitOptions = value;
			}
		}			

		#endregion

		#region IEditableFilterDefinition Members

        /// <summary>
        /// Writes options, then from, then to; the pending fields keep their values, so calling it
        /// again rewrites the same values.
        /// </summary>
        public void ApplyChanges()
        {
            sourceFilter.UnitOptions = unitOptions;
            sourceFilter.UnitFrom = unitFrom;
            sourceFilter.UnitTo = unitTo;
        }

        public void CancelChanges()
        {
            InitInternalData();
        }

		/// <summary>
		/// Checks the pending option, not the source's, so an unapplied switch to NoFilter already
		/// counts as empty; the range is ignored, so UnitFrom "A" with NoFilter is still empty.
		/// </summary>
		public bool IsEmpty()
		{
			return unitOptions == UnitEffectivityOptionsEnum.NoFilter;
		}

		#endregion
    }


    /// <summary>
    /// Plain holder for unit filter values; the constructor stores them as given, with no checks.
    /// </summary>
    public class UnitEffectivityFilter : 	IUnitEffectivityDefinition, 
											IFilterDefinition
    {
        private string unitFrom;
        private string unitTo;
        private UnitEffectivityOptionsEnum unitOptions;
        /// <summary>
        /// Set only by the constructor, because UnitEffectivityPattern has no setter.
        /// </summary>
        private string unitEffectivityPattern;

        public UnitEffectivityFilter(string unitFrom, string unitTo, UnitEffectivityOptionsEnum unitOptions, string unitEffectivityPattern)
        {
            this.unitFrom = unitFrom;
            this.unitTo = unitTo;
            this.unitOptions = unitOptions;
            this.unitEffectivityPattern = unitEffectivityPattern;
        }

		#region IUnitEffectivityDefinition Members

		public string UnitFrom
		{
			get
			{
				return unitFrom;
			}
			set
			{
				unitFrom = value;
			}
		}

		public string UnitTo
		{
			get
			{
				return unitTo;
			}
			set
			{
				unitTo = value;
			}
		}

		public string UnitEffectivityPattern
		{
			get { return unitEffectivityPattern; }
		}

		public UnitEffectivityOptionsEnum UnitOptions
		{
			get
			{
				return unitOptions;
			}
			set
			{
				unitOptions = value;
			}
		}

		#endregion

		#region IFilterDefinition Members

		/// <summary>
		/// The from and to strings play no part; only the option decides.
		/// </summary>
		public bool IsEmpty()
		{
			return unitOptions == UnitEffectivityOptionsEnum.NoFilter;
		}

		#endregion
	}

    /// <summary>
    /// Date counterpart of the unit decorator: four values are copied and pending, and DateFormat
    /// is read live from the source.
    /// </summary>
    public class DateEffectivityFilterDecorator : 	IDateEffectivityDefinition
                                                    , 
													IEditableFilterDefinition,
													IFilterDefinition,
													IEditable
    {
        private readonly IDateEffectivityDefinition sourceFilter;

        private bool allowOverlapping;
        private DateEffectivityOptionsEnum dateOptions;
        private DateTime dateTo;
        private DateTime dateFrom;


        public DateEffectivityFilterDecorator(IDateEffectivityDefinition filter)
        {
            sourceFilter = filter;

            InitInternalData();
        }

        /// <summary>
        /// DateTime and bool are value types, so the pending copies change independently of the
        /// source until ApplyChanges.
        /// </summary>
        private void InitInternalData()
        {
            allowOverlapping = sourceFilter.AllowOverlapping;
            dateOptions = sourceFilter.DateOptions;
            dateTo = sourceFilter.DateTo;
            dateFrom = sourceFilter.DateFrom;
        }

		#region IDateEffectivityDefinition Members
		public DateTime DateFrom
		{
			get
			{
				return dateFrom;
			}
			set
			{
				dateFrom = value;
			}
		}

		public DateTime DateTo
		{
			get
			{
				return dateTo;
			}
			set
			{
				dateTo = value;
			}
		}

		public string DateFormat
		{
			get
			{
				return sourceFilter.DateFormat;
			}
		}

		public DateEffectivityOptionsEnum DateOptions
		{
			get
			{
				return dateOptions;
			}
			set
			{
				dateOptions = value;
			}
		}

		public bool AllowOverlapping
		{
			get
			{
				return allowOverlapping;
			}
			set
			{
				allowOverlapping = value;
			}
		}

		/// <summary>
		/// Uses only the pending option; the dates and the overlap flag do not affect the result.
		/// </summary>
		public bool IsEmpty()
		{
			return dateOptions == DateEffectivityOptionsEnum.NoFilter;
		}
		
        /// <summary>
        /// When the source is a DateEffectivityFilter, each of these four setters that changes a
        /// value calls its notifier separately.
        /// </summary>
        public void ApplyChanges()
        {
            sourceFilter.AllowOverlapping = allowOverlapping;
            sourceFilter.DateOptions = dateOptions;
            sourceFilter.DateTo = dateTo;
            sourceFilter.DateFrom = dateFrom;
        }

        public void CancelChanges()
        {
            InitInternalData();
        }

		#endregion
	}


    /// <summary>
    /// Date filter whose setters report real changes through its own ChangeNotifier.
    /// </summary>
    public class DateEffectivityFilter :	IDateEffectivityDefinition, 
											IFilterDefinition, 
											IChangeNotify
    {
        private DateTime dateTimeFrom;
        private DateTime dateTimeTo;
        private DateEffectivityOptionsEnum dateOptions;
        private bool allowOverlapping;
        private string dateFormat;

        /// <summary>
        /// One notifier per instance, shared by all four setters and by the event accessors.
        /// </summary>
        private readonly ChangeNotifier notifier = new ChangeNotifier();

        public DateEffectivityFilter(DateTime from, DateTime to, string dateFormat, DateEffectivityOptionsEnum options, bool allowOverLap)
        {
            dateTimeFrom = from;
            dateTimeTo = to;
            this.dateFormat = dateFormat;
            dateOptions = options;
            allowOverlapping = allowOverLap;
        }
		#region override methods
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Uses the default DateTime.ToString, not dateFormat, so the text follows the current
			// culture.
			return dateTimeFrom.ToString() + " - " + dateTimeTo.ToString();
		}
		#endregion
        #region IDateEffectivityDefinition Members

        public DateTime DateFrom
        {
            get
            {
                return dateTimeFrom;
            }
            set
            {
                // Comparing first means assigning an equal date raises no notification.
                if (dateTimeFrom != value)
                {
                    dateTimeFrom = value;
                    notifier.InvokeOnChanged();
                }
            }
        }

        public DateTime DateTo
        {
            get
            {
                return dateTimeTo;
            }
            set
            {
                if (dateTimeTo != value)
                {
                    dateTimeTo = value;
                    notifier.InvokeOnChanged();
                }
            }
        }

        /// <summary>
        /// Read-only after construction; decorators pass it through without copying it.
        /// </summary>
        public string DateFormat
        {
            get
            {
                return dateFormat;
            }
        }

        public DateEffectivityOptionsEnum DateOptions
        {
            get
            {
                return dateOptions;
            }

            set
            {
                if (dateOptions != value)
                {
                    dateOptions = value;
                    notifier.InvokeOnChanged();
                }
            }
        }

        public bool AllowOverlapping
        {
            get
            {
                return allowOverlapping;
            }
            set
            {
                if (allowOverlapping != value)
                {
                    allowOverlapping = value;
                    notifier.InvokeOnChanged();
                }
            }
        }

        public bool IsEmpty()
        {
            return dateOptions == DateEffectivityOptionsEnum.NoFilter;
        }

		#endregion

		#region IChangeNotify Members

        /// <summary>
        /// Pair it with EndUpdate; what happens to notifications in between depends on
        /// ChangeNotifier.
        /// </summary>
        public void BeginUpdate()
        {
            notifier.BeginUpdate();
        }


        public void EndUpdate()
        {
            notifier.EndUpdate();
        }


		/// <summary>
		/// Handlers are stored in the notifier, so the subscribers are the ones its InvokeOnChanged
		/// reaches.
		/// </summary>
		public event JalvoVan.Std.Data.Interfaces.ChangedEventHandler OnChanged
		{
			add { notifier.OnChanged += value; }
			remove { notifier.OnChanged -= value; }
		}

		#endregion
	}



    /// <summary>
    /// Revision decorator with the same copy, apply and cancel cycle over the option and the two
    /// part strings.
    /// </summary>
    public class RevisionEffectivityFilterDecorator : IRevisionEffectivityDefinition,
                                       IEditableFilterDefinition,
                                       IFilterDefinition,
                                       IEditable
    {
        private readonly IRevisionEffectivityDefinition sourceFilter;
        
        private string partState;
        private string partPhase;
        private RevisionEffectivityOptionsEnum options;

		#region IRevisionEffectivityDefinition Members

		public RevisionEffectivityOptionsEnum Options
		{
			get
			{
				return options;
			}
			set
			{
				options = value;
			}
		}
		
		public string PartPhase
		{
			get
			{
				return partPhase;
			}
			set
			{
				partPhase = value;
			}
		}
		
		
		public string PartState
		{
			get
			{
				return partState;
			}
			set
			{
				partState = value;
			}
		}

		/// <summary>
		/// Returns true only when the option is None and both strings are null; an empty string
		/// counts as set, so None with PartState "" is not empty.
		/// </summary>
		public bool IsEmpty()
		{
			if (options != RevisionEffectivityOptionsEnum.None)
				return false;
			
			if (partState != null)
				return false;

			if (partPhase != null)
				return false;
		
			return true;
		}

		#endregion
		#region IEditableFilterDefinition Members

		/// <summary>
		/// Writes options, then state, then phase to the source; pending values stay as they are.
		/// </summary>
		public void ApplyChanges()
		{
			sourceFilter.Options = options;
			sourceFilter.PartState = partState;
			sourceFilter.PartPhase = partPhase;
		}

		public void CancelChanges()
		{
			InitInternalData();
		}

		#endregion

		
		/// <summary>
		/// Reads the source immediately through InitInternalData, so the pending fields start equal
		/// to the source.
		/// </summary>
		public RevisionEffectivityFilterDecorator(IRevisionEffectivityDefinition filter)
        {
            sourceFilter = filter;

            InitInternalData();
        }

        private void InitInternalData()
        {
            options = sourceFilter.Options;
            partState = sourceFilter.PartState;
            partPhase = sourceFilter.PartPhase;
        }	
		
	}

    /// <summary>
    /// Plain holder for revision filter values, stored from the constructor with no checks.
    /// </summary>
    public class RevisionEffectivityFilter : IRevisionEffectivityDefinition,
                                             IFilterDefinition
    {
        private string partstate;
        private string partphase;
        private RevisionEffectivityOptionsEnum options;

        public RevisionEffectivityFilter(string partstate, string partphase, RevisionEffectivityOptionsEnum options)
        {
            this.partstate = partstate;
            this.partphase = partphase;
            this.options = options;
        }

		#region IRevisionEffectivityDefinition Members

		public string PartState
		{
			get
			{
				return partstate;
			}
			set
			{
				partstate = value;
			}
		}

		public string PartPhase
		{
			get
			{
				return partphase;
			}
			set
			{
				partphase = value;
			}
		}
		
		public RevisionEffectivityOptionsEnum Options
		{
			get
			{
				return options;
			}
			set
			{
				options = value;
			}
		}
		
		#endregion

		#region IFilterDefinition Members

		/// <summary>
		/// Same rule as the decorator: the option must be None and both part strings null.
		/// </summary>
		public bool IsEmpty()
		{
			if (options != RevisionEffectivityOptionsEnum.None)
				return false;
			
			if (partstate != null)
				return false;

			if (partphase != null)
				return false;
		
			return true;
		}

		#endregion
	}
}
