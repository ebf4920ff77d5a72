/*
 * Holds update items, replacing any earlier item with the same related object and setting name,
 * and counts stored items flagged as updated; Add, Remove and Clear keep that count in step.
 */
using System;
namespace JalvoVan.Std.VC.Common
{
    [Serializable]
    internal class UpdateReport : Report<IUpdateReportItem>, IUpdateReport
    {
        #region Fields

        private int m_updatedCount;

        #endregion Fields

        #region Ctor

        internal UpdateReport()
        {
            m_updatedCount = 0;
        }

        #endregion Ctor

        #region IUpdateReport Members

        public bool Updated
        {
            get { return m_updatedCount > 0; }
        }
        #endregion IUpdateReport Members

        #region Overrides

        public override void Add(IUpdateReportItem item)
        {
            // The count rises before the replacement, and the overridden Remove then subtracts an
            // old updated item, so replacing one updated item with another takes the count from 1
            // to 2 and back to 1.
            if (item.Updated)
            {
                m_updatedCount++;
            }

            // Matches when both identifiers are null, or both are non-null and equal, and the
            // setting names are equal.
            IUpdateReportItem existingItem = this.Find(current => (current.RelatedObjectIdentifier != null && item.RelatedObjectIdentifier != null &&
                                                                    current.RelatedObjectIdentifier.Equals(item.RelatedObjectIdentifier) ||
                                                                    current.RelatedObjectIdentifier == null && item.RelatedObjectIdentifier == null) &&
                                                                    current.SettingName.Equals(item.SettingName));
            if (existingItem != null)
            {
                this.Remove(existingItem);
            }

            base.Add(item);
        }

        public override void Clear()
        {
            m_updatedCount = 0;
            base.Clear();
        }

        public override bool Remove(IUpdateReportItem item)
        {
            bool retValue = base.Remove(item);
            // An absent item, or one not flagged as updated, leaves the count unchanged.
            if (retValue && item.Updated)
            {
                m_updatedCount--;
            }
            return retValue;
        }
        #endregion Overrides
    }
}
