/*
 * Extends the multilevel options with document states, a drawing-list flag and a latest-revision
 * flag. The constructor loads one StateInfo for each state of the internal TDMX_DOCUMENTS class.
 * CheckedStates and CheckedStatesIds are computed from that array on every read. CheckedStatesIds
 * is the way the selection is saved to a settings string and restored from it.
 */
using System;
using JalvoVanAPI = JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Reports
{
    public class PartListDataSource : MultiLevelBomDataSource
    {
        private StateInfo[] m_oStates;
        private bool m_bIncludeDrawingList;
        private bool m_bShowOnlyLatestRevision;

        public PartListDataSource(JalvoVanAPI.ISmSession smSession, JalvoVanAPI.ISmObject smObject)
            : base(smSession,smObject)
        {
            try
            {
                short nClassId = smSession.MetaInfo.GetInternalSmClass("TDMX_DOCUMENTS").ClassId;
                JalvoVanAPI.ISmObjects smObjects = smSession.MetaInfo.get_StatesForClass(nClassId);
                // The array is sized to the state count, so entry i wraps state i in the same
                // order.
                m_oStates = new StateInfo[smObjects.Count];

                for (int i = 0; i < smObjects.Count; i++)
                {
                    m_oStates[i] = new StateInfo(smObjects[i]);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public StateInfo[] States
        {
            get
            {
                return m_oStates;
            }

            set
            {
                m_oStates = value;
            }

        }
        public IInfo[] CheckedStates
        {
            get
            {
                return Info.GetCheckedState(m_oStates);
            }                       
        }

        public bool IncludeDrawingList
        {
            get
            {
                return m_bIncludeDrawingList;
            }

            set
            {
                m_bIncludeDrawingList = value;
            }
        }

        public bool ShowOnlyLatestRevision
        {
            get
            {
                return m_bShowOnlyLatestRevision;
            }
            set
            {
                m_bShowOnlyLatestRevision = value;
            }
        }

        public string CheckedStatesIds
        {
            get
            {
                return Info.ToIdsString(CheckedStates);
            }
            set
            {
                // The setter keeps the existing States array and passes the text to
                // Info.FromIdsString with it. States must therefore be loaded before ids are
                // applied, which the constructor does.
                Info.FromIdsString(States, value);
            }
        }
    }
}
