/*
 * Adds two options to the base report data source: the number of structure levels to expand and a
 * short value for showing levels as asterisks. Both are plain fields that raise no change
 * notification.
 */
using System;
using JalvoVanAPI = JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Reports
{
    public class MultiLevelBomDataSource : StandardReportsDataSource
    {
        protected int m_nNumberOfLevels;
        private short m_nShowLevelAsAsterisk;

        public MultiLevelBomDataSource(JalvoVanAPI.ISmSession smSession, JalvoVanAPI.ISmObject smObject)
            : base(smSession, smObject)
        {
            try
            {
                // Starts at -1 until stored settings supply a value.
                m_nNumberOfLevels = -1;
                m_nShowLevelAsAsterisk = 0;                
            }
            catch (Exception ex)
            {
                throw ex;
            }            
        }

        public int NumberOfLevels
        {
            get
            {
                return m_nNumberOfLevels;
            }

            set
            {
                m_nNumberOfLevels = value;                
            }            
        }

        public short ShowLevelsAsAsterisk
        {
            get
            {
                return m_nShowLevelAsAsterisk;
            }

            set
            {
                m_nShowLevelAsAsterisk = value;
            }
        }        
    }
}
