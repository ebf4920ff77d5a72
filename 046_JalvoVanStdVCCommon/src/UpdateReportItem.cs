/*
 * Report item that adds a setting name and an updated flag, both fixed at construction, to the
 * message, error level, error code and related object passed to ReportItem.
 */
using System;

namespace JalvoVan.Std.VC.Common
{
    [Serializable]
    internal class UpdateReportItem : ReportItem, IUpdateReportItem
    {
        #region Fields

        private bool m_updated;
        private string m_settingName;

        #endregion Fields

        #region Constructors

        internal UpdateReportItem(string message, ErrorLevelEnum errorLevel, int errorCode, IObjectIdentifier relatedObject, string settingName, bool updated) :
            base(message, errorLevel, errorCode, relatedObject)
        {
            m_settingName = settingName;
            m_updated = updated;
        }

        #endregion Constructors

        #region Overrides

        public override bool Equals(IReportItem other)
        {
            // Adds a setting-name match to base equality; the type check comes before the cast, so
            // a plain report item compares unequal instead of failing the cast.
            return base.Equals(other) && other is IUpdateReportItem && m_settingName.Equals(((IUpdateReportItem)(other)).SettingName);
        }

        #endregion Overrides

        #region IUpdateReportItem Members
        public bool Updated
        {
            get { return m_updated; }
        }

        public string SettingName
        {
            get { return m_settingName; }
        }
        #endregion IUpdateReportItem Members
    }
}
