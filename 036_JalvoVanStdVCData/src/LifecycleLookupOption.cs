/*
 * Holds one lifecycle lookup option as an index, a value string and a display name that are set
 * once in the constructor and afterwards only read through the interface properties.
 */
using System;
using JalvoVan.Std.VC.Common;
using JalvoVan.Std.VC.Common.Utilities;
using JalvoVan.Std.VC.Common.Collections;

namespace JalvoVan.Std.VC.Data
{
    [Serializable]
    internal class LifecycleLookupOption : ILifecycleLookupOption
    {

        #region Fields

        private int m_index;
        private string m_value;
        private string m_displayName;

        #endregion Fields

        #region Ctor

        /// <summary>
        /// Rejects a null value or display name by logging the parameter name through the
        /// class-level logger and then throwing. The index gets no range check, and empty strings
        /// are accepted for both text arguments.
        /// </summary>
        internal LifecycleLookupOption(int index, string value, string displayName)
        {
            ILoggerUtilities logger = CommonFactory.Instance.GetLogger(LoggerContextsEnum.ClassLevel);

            if (value == null)
            {
                logger.LogNullParameterError("value");
                throw new ArgumentNullException("value");
            }

            if (displayName == null)
            {
                logger.LogNullParameterError("displayName");
                throw new ArgumentNullException("displayName");
            }

            this.m_index = index;
            this.m_value = value;
            this.m_displayName = displayName;

        }

        #endregion Ctor

        #region ILifecycleLookupOption Members

        public int Index
        {
            get { return this.m_index; }
        }

        public string Value
        {
            get { return this.m_value; }
        }

        public string DisplayName
        {
            get { return this.m_displayName; }
        }

        #endregion ILifecycleLookupOption Members
    }
}
