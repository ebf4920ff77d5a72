/*
 * Holds the history report's input: a filter index that switches the date filter on and off, and
 * the from and to values of the range. Each setter raises a property-change notification only when
 * the value really changes. When the filter is on, input validation also requires both bounds to
 * be filled and in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using JalvoVan.Solutions.Infrastructure;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using System.Threading;

namespace JalvoVan.Std.Reports
{
    public class ItemHistoryDataSource: StandardReportsDataSource
    {
        #region .Ctor
        public ItemHistoryDataSource(ISmSession smSession, ISmObject smObject)
            : base(smSession, smObject)
        {
        }

        #region Data Members
        private int m_nFilterIndex = 0;
        private string m_sFromValue = null;
        private string m_sToValue = null;
        #endregion

        #region Public Properties
        public int FilterIndex
        {
            get { return m_nFilterIndex; }
            set
            {
                // Assigning the current value returns early, so no change notification fires.
                if (m_nFilterIndex == value) return;
                m_nFilterIndex = value;
                OnPropertyChanged("FilterIndex");
            }
        }

        public string FromValue
        {
            get { return m_sFromValue; }
            set
            {
                if (m_sFromValue == value) return;
                m_sFromValue = value;
                OnPropertyChanged("FromValue");
            }
        }

        public string ToValue
        {
            get { return m_sToValue; }
            set
            {
                if (m_sToValue == value) return;
                m_sToValue = value;
                OnPropertyChanged("ToValue");
            }
        }

        public bool FilterEnabled
        {
            // Only index 1 turns the filter on, and any other index leaves the revision list
            // unfiltered.
            get { return this.FilterIndex == 1; }
        }

        #endregion

        public override bool IsInputValid
        {
            get
            {
                if (FilterEnabled == false) return base.IsInputValid;
                // With the filter on, the base checks and the date range must both pass.
                return base.IsInputValid && IsValueValid;
            }
        }

        private bool IsValueValid
        {
            get
            {
                Comparer oComparer = new Comparer(Thread.CurrentThread.CurrentCulture);
                // The && order means DateTime.Parse runs only when both strings are non-empty;
                // with From later than To the comparison is positive and the input is invalid,
                // while equal dates compare as 0 and are accepted.
                return !string.IsNullOrEmpty(FromValue) && !string.IsNullOrEmpty(ToValue) && oComparer.Compare(DateTime.Parse(FromValue), DateTime.Parse(ToValue)) <= 0;
            }
        }
        #endregion
    }
}
