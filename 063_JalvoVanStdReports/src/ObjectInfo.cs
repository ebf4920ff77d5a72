/*
 * Takes a snapshot of a stored object and exposes its id, description, revision and state as
 * strings. The constructor works on a retrieved clone, and all properties read from that copy.
 * Objects whose class is the one mapped to table TDM_SF_PROCESS, or a subclass of it, count as
 * workflow processes. For those, the id comes from TDM_NAME and the state from the object
 * referenced by the flow-status attribute. All other objects use the configured id attribute and
 * their STATE value. Missing attributes give an empty string, or null for State.
 */
using System;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Reports.Constants;
using JalvoVan.Solutions.Infrastructure;

namespace JalvoVan.Std.Reports
{
    public class ObjectInfo
    {
        protected ISmSession m_smSession;
        protected ISmObject m_smObject;
        public ObjectInfo(ISmSession smSession, ISmObject smObject)
        {
            m_smSession = smSession;
            // Retrieve runs on the clone, not on the caller's instance, so later reads reflect
            // this snapshot.
            m_smObject = smObject.Clone();
            m_smObject.Retrieve();
        }

        public string Id
        {
            get
            {
                try
                {
                    // The workflow class id is looked up afresh on every read of Id and State.
                    short nWFClassId =
                        m_smSession.MetaInfo.get_SmClassByTableName("TDM_SF_PROCESS").ClassId;
                    if (m_smObject.ClassId == nWFClassId || m_smObject.SmClass.SubClassOf(nWFClassId))
                        return m_smObject.Data.Headers.HeaderExists("TDM_NAME") ?
                            m_smObject.Data.get_ValueAsString("TDM_NAME") : string.Empty;
                    
                    else return m_smObject.Data.Headers.HeaderExists(Globals.VBS_ID) ?
                            m_smObject.Data.get_ValueAsString(Globals.VBS_ID) : string.Empty;
                }
                catch { throw; }
            }
        }

        public string Description
        {
            get
            {
                return m_smObject.Data.Headers.HeaderExists("TDM_DESCRIPTION") ?
                    m_smObject.Data.get_ValueAsString("TDM_DESCRIPTION") : string.Empty;
            }
        }

        public string Revision
        {
            get
            {
                return m_smObject.Data.Headers.HeaderExists("REVISION") ?
                    m_smObject.Data.get_ValueAsString("REVISION") : string.Empty;
            }
        }

        public string State
        {
            get 
            { 
                try
                {
                    ISmObject oState = null;

                    short nWFClassId =
                        m_smSession.MetaInfo.get_SmClassByTableName("TDM_SF_PROCESS").ClassId;
                    if (m_smObject.ClassId == nWFClassId || m_smObject.SmClass.SubClassOf(nWFClassId))
                        oState = GetWorkflowStateObject();

                    else oState = GetStateObject();
                    
                    // State returns null, not an empty string, when either the state object or its
                    // TDM_NAME attribute is missing.
                    if (oState == null) return null;
                    if (!oState.Data.Headers.HeaderExists("TDM_NAME")) return null;
                    return oState.Data.get_ValueAsString("TDM_NAME");
                }
                catch { throw; }
            }
        }

        private ISmObject GetStateObject()
        {
            try
            {
                if (m_smSession == null) return null;
                if (!m_smObject.Data.Headers.HeaderExists("STATE")) return null;
                // The STATE value is an object id. It is located among the states defined for the
                // object's class. For example, STATE 5 finds the entry with id 5, and a negative
                // index from the search means no such state.
                int nStateId = m_smObject.Data.get_ValueAsInteger("STATE");
                ISmObjects oStates = m_smSession.MetaInfo.get_StatesForClass(m_smObject.ClassId);
                if (oStates == null || oStates.Count == 0) return null;
                int nStateIndex = oStates.GetObjectIndex(oStates.ClassId, nStateId);
                if (nStateIndex < 0) return null;
                return oStates[nStateIndex];
            }
            catch (Exception oEx) { throw oEx; }
        }

        private ISmObject GetWorkflowStateObject()
        {
            try
            {
                if (m_smSession == null) return null;
                ISmClassAttribute smAttribute = m_smObject.SmClass.GetAttribute("TDMX_FLOW_PROCESS_STATUS", true);
                if (smAttribute == null) return null;
                // A value of zero or more is fetched from the attribute's referenced class. A
                // negative value yields null.
                int nStateObjectId = m_smObject.Data.get_ValueAsInteger(smAttribute.Name);
                if (nStateObjectId >= 0)
                    return m_smSession.ObjectStore.RetrieveObject((short)smAttribute.ReferencedClassId, nStateObjectId);
                else return null;
            }
            catch (Exception oEx) { throw oEx; }
        }
    }
}
