using System.Collections;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Foundation.ProjectManagement
{
    /// <summary>
    /// The life-cycle states of the project or task class: their ids by name, the active ones,
    /// and each state's rank (statesHashtable) for comparing how far two objects have come.
    /// </summary>
    internal abstract class StandartStates
    {
        protected ISmObjects allStates;
        protected ISmObjects allActiveStates;
        protected Hashtable statesHashtable;
        protected string className;

        protected StandartStates(ISmSession session, string className)
        {
            this.className = className;
        }

        internal abstract void LoadStates(ISmSession session);

        protected abstract void ErrorStateNotDefined();

        /// <summary>
        /// The id of the state of that name (compared without case); an active state is also
        /// added to allActiveStates. A state missing from the mechanism is an error.
        /// </summary>
        protected int StateId(string stateName, bool active)
        {
            for (int i = 0; i < allStates.Count; i++)
            {
                ISmObject state = allStates[i];
                if (string.Compare(System.Convert.ToString(state.get_Value("NAME")), stateName, true) == 0)
                {
                    if (active)
                        allActiveStates.Add(state);
                    return state.ObjectId;
                }
            }
            ErrorStateNotDefined();
            return 0;
        }

        /// <summary>The rank of a state id (0 Canceled ... 5 Approved).</summary>
        internal int Rank(int stateId)
        {
            return (int)statesHashtable[stateId];
        }

        internal bool IsActive(int stateId)
        {
            return allActiveStates.GetObjectIndex(allActiveStates.ClassId, stateId) >= 0;
        }
    }
}
