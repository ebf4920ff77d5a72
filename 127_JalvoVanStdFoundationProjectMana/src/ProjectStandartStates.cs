/*
 * Resolves the ids of the project state mechanism's states by name and exposes each one through a
 * read-only property for IProjectStandartStates. LoadStates must run after construction, because
 * until then every id is 0. It also fills the inherited allActiveStates, allStates and
 * statesHashtable fields, the last mapping each state id to an ordering value.
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Data.OleDb;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartInternal ;
using JalvoVan.Std.Interop.JalvoVan.SmartMessages;
using JalvoVan.Std.Interop.JalvoVan.SmartMassLifeCycleOperation;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;

using JalvoVan.Std.Nls;
using JalvoVan.Std.Constants;
using JalvoVan.Std.ErrorHandling;
using JalvoVan.Std.Collections;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
    /// <summary>
    /// Metadata State.
    /// </summary>
    class ProjectStandartStates : StandartStates, IProjectStandartStates
    {
        /// <summary>
        /// Each id stays 0 until LoadStates assigns it from the state looked up by name.
        /// </summary>
        private int stateDraft = 0;
        private int stateInitiated = 0;
        private int stateInWork = 0;
        private int stateCancelled = 0;
        private int stateCompleted = 0;
        private int stateApproved = 0;
        private int stateOnHold = 0;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="session">sm session</param>
        internal ProjectStandartStates(ISmSession session): base(session, "TDM_PT_PROJECT")
        {
        }

        internal override void LoadStates(ISmSession session)
        {           
            // Every call looks the mechanism up again and replaces the ids and inherited
            // collections rather than adding to them.
            int mechanismStateId = session.MetaInfo.get_MechanismId("TDM_PT_PROJECT_STATE");

            // allActiveStates starts as a new, empty object collection before any StateId lookup.
            allActiveStates = session.ObjectStore.NewObjects();
            allStates = session.MetaInfo.get_StatesForMechanism(mechanismStateId);
            // The override below always throws, so the StateId calls never run when no state set
            // was found.
            if (allStates == null)
            {
                ErrorStateNotDefined();
            }
            // These names must match the mechanism's state names exactly, including the spelling
            // "Canceled".
            stateDraft = StateId("Draft", false);
            stateInitiated = StateId("Initiated", true);
            stateInWork = StateId("In Work", true);
            stateCompleted = StateId("Completed", true);
            stateApproved = StateId("Approved", false);
            stateCancelled = StateId("Canceled", false);
            stateOnHold = StateId("On Hold", false);

            // Maps each state id to an ordering value, from 0 for Canceled to 5 for Approved, with
            // On Hold and In Work both at 3. Hashtable.Add throws ArgumentException on a repeated
            // key, so LoadStates fails here if two names resolve to the same id.
            statesHashtable = new Hashtable();
            statesHashtable.Add(stateCancelled, 0);
            statesHashtable.Add(stateDraft, 1);
            statesHashtable.Add(stateInitiated, 2);
            statesHashtable.Add(stateOnHold, 3);
            statesHashtable.Add(stateInWork, 3);
            statesHashtable.Add(stateCompleted, 4);
            statesHashtable.Add(stateApproved, 5);


        }
        
        /// <summary>
        /// Throws an Abort-severity SmException for a missing project state mechanism and never
        /// returns normally.
        /// </summary>
        protected override void ErrorStateNotDefined()
        {
            throw new SmException(TasksManager.ErrorCodeToString(TasksManagerErrors.PROJECT_STATE_MECHANISM_NOT_DEFINED), ErrorSeverity.Abort);
        }

        ///<summary>
        /// Draft
        ///</summary>
        /// <seealso cref="JalvoVan.Std.Foundation.ProjectManagement.IProjectStandartStates"/>
        public int Draft {get{return (stateDraft);}}

        ///<summary>
        /// Initiated
        ///</summary>
        /// <seealso cref="JalvoVan.Std.Foundation.ProjectManagement.IProjectStandartStates"/>
        public int Initiated {get{return (stateInitiated);}}

        ///<summary>
        /// In Work
        ///</summary>
        /// <seealso cref="JalvoVan.Std.Foundation.ProjectManagement.IProjectStandartStates"/>
        public int InWork {get{return (stateInWork);}}

        ///<summary>
        /// Cancelled
        ///</summary>
        /// <seealso cref="JalvoVan.Std.Foundation.ProjectManagement.IProjectStandartStates"/>
        public int Cancelled {get{return (stateCancelled);}}

        ///<summary>
        /// Completed
        ///</summary>
        /// <seealso cref="JalvoVan.Std.Foundation.ProjectManagement.IProjectStandartStates"/>
        public int Completed {get {return (stateCompleted);}}

        ///<summary>
        /// Approved
        ///</summary>
        /// <seealso cref="JalvoVan.Std.Foundation.ProjectManagement.IProjectStandartStates"/>
        public int Approved {get {return (stateApproved);}}

        ///<summary>
        /// On Hold
        ///</summary>
        /// <seealso cref="JalvoVan.Std.Foundation.ProjectManagement.IProjectStandartStates"/>
        public int OnHold {get {return (stateOnHold);}}

    }//class ProjectStandartStates
}
