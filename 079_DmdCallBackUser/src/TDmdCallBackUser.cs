/*
 * Ensures that seven lifecycle states exist as records of the "State" class, each tied to the
 * mechanism named in the nested constant class. The host calls Execute, which runs AddPGMStates,
 * which calls AddOrUpdateState once per state. Each call looks for a State with that name and
 * mechanism id. It inserts one if none is found, updates it if exactly one is found, and does
 * nothing if more match. An exception stops the remaining states, leaving earlier writes in place,
 * and comes back to the host as a warning string.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using Microsoft.Win32; 
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartDataModelDesigner;

namespace DmdCallBackUser
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("F2C8B854-B20F-478f-85BC-67ACF9ABB3E7")]
    public class TDmdCallBackUser : ISmDlbAddOn
    {
        /// <summary>
        /// Only stored and returned through the interface property; nothing in this class calls it.
        /// </summary>
        private ISmDmdCallback dmdCallback;

        public TDmdCallBackUser()
        {
        }
        

        #region ISmDlbAddOn Members

        
        ISmDmdCallback ISmDlbAddOn.DmdCallback
        {
            get
            {
                return dmdCallback;
            }
            set
            {
                dmdCallback = value;
            }
        }

        void ISmDlbAddOn.Execute(SmSession smSession, bool IsDlbNewlyAdded, out string WarningStr)
        {
            // An out parameter must be set on every path, and an empty string signals success to
            // the host.
            WarningStr = "";
            try
            {
                this.AddPGMStates(smSession);
            }
            catch (Exception ex)
            {
                WarningStr = "An Exception Occured when attempting to apply PGM LifeCycle States : " + ex.Message;
            }
        }

        public void AddPGMStates(ISmSession smSession)
        {
            // Order values run 0 to 6 in call order, and only Draft is passed as the default
            // state.
            AddOrUpdateState(smSession, "ST Draft.ico", "Draft", "Draft", 0, true);
            AddOrUpdateState(smSession, "ST Initiated.ico", "Initiated", "Initiated", 1, false);
            AddOrUpdateState(smSession, "ST In Work.ico", "In Work", "In Work", 2, false);
            AddOrUpdateState(smSession, "ST Completed.ico", "Completed", "Completed", 3,false);
            AddOrUpdateState(smSession, "ST Approved.ico", "Approved", "Approved", 4,false);
            AddOrUpdateState(smSession, "ST Canceled.ico", "Canceled", "Canceled", 5, false);
            AddOrUpdateState(smSession, "ST On Hold.ico", "On Hold", "On Hold", 6,false);
        }

        internal void AddOrUpdateState(ISmSession smSession, string ImageName, string Name, string Description, int valueOrder, bool isDefaulState)
        {
            // Get State Class ID
            short StateClassId = smSession.MetaInfo.get_SmClassByName("State").ClassId;

            ISmBehavior behavior;
            // Confirmations are turned off on this cloned behavior, which is then passed to
            // InsertEx or UpdateEx for the write.
            behavior = smSession.ObjectStore.DefaultBehavior.Clone();
            behavior.ConfirmOperations = ConfirmOperationEnum.msConfirmNo;

            // TDM_IS_DEFAULT is a small-int column, so true becomes 1 and false becomes 0.
            short isDefState = (short)(isDefaulState ? 1 : 0);


            int mechanismId = smSession.MetaInfo.AllClassMechanisms.ItemByName(PGMPlannedActivitiesCLB.MECHANISM_NAME).Id;

            // Search the existing State
            ISmQuery query;
            query = smSession.ObjectStore.NewQuery();
            query.QueryDefinition.Roles.Add(StateClassId, "F");
            query.QueryDefinition.Select.Add("TDM_NAME", "F", false);
            query.QueryDefinition.Select.Add("TDM_BEHAVIOR_ID", "F", false);
            // The query matches on both name and mechanism id. A same-named state under another
            // mechanism is not found, so a new one is inserted for this mechanism.
            query.QueryDefinition.Where.Add("", "TDM_NAME", "=", Name, false, "F");
            query.QueryDefinition.Where.Add("", "TDM_BEHAVIOR_ID", "=", mechanismId, false, "F");
            query.Run();

            bool isNew = false;            
            bool isUpdate = false;
            ISmObject stateObj = null;

            if (query.QueryResult.RecordCount == 1)
            {
                stateObj = smSession.ObjectStore.ObjectFromData(query.QueryResult.GetRecord(0), true);
                isUpdate = true;
            }
            else if (query.QueryResult.RecordCount == 0)
            {
                stateObj = smSession.ObjectStore.NewObject(StateClassId);
                isNew = true;
            }
            else
            {
                // With two or more matches the state is skipped silently: there is no write and no
                // warning.
                return;
            }

            stateObj.AddAllAttributes();
            if (isUpdate)
            {
                // Only an existing record is loaded before the fields below overwrite it; a new
                // object has no stored values to retrieve.
                stateObj.Retrieve();
            }

            stateObj.Data.set_ValueAsString("TDM_IMAGE", ImageName);
            stateObj.Data.set_ValueAsString("TDM_NAME", Name);
            stateObj.Data.set_ValueAsString("DESCRIPTION", Description);
            stateObj.Data.set_ValueAsInteger("VALUE_ORDER", valueOrder);
            stateObj.Data.set_ValueAsSmallInt("TDM_IS_DEFAULT", isDefState);
            stateObj.Data.set_ValueAsInteger("TDM_BEHAVIOR_ID", mechanismId);
            // Set to 1 on every state written here, whether it is inserted or updated.
            stateObj.Data.set_ValueAsSmallInt("TDM_SYSTEM_VALUE", 1);

            if (isNew)
            {
                stateObj.InsertEx(behavior);
            }
            else if (isUpdate)
            {
                stateObj.UpdateEx(behavior);
            }
        }

        public class PGMPlannedActivitiesCLB
        {
            /// <summary>
            /// Resolved by name on each AddOrUpdateState call. The resulting id is used both in the
            /// query filter and as TDM_BEHAVIOR_ID.
            /// </summary>
            public const string MECHANISM_NAME = "TDMX_PGM_PLNACTS";
        }

        #endregion
    }
}
