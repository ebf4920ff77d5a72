/*
 * Runs the TDmdCallBackUser add-on against a session whose meta info the test defines, and checks
 * the lifecycle state records it writes. Database defines the State class and, unless told
 * otherwise, mechanism 77. States queries the state records back, and Execute calls the add-on
 * through its ISmDlbAddOn interface and returns the warning it reports. The tests cover a first
 * run that inserts, a second run that updates, and a run without the mechanism that only warns.
 */
using DmdCallBackUser;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartDataModelDesigner;
using Xunit;

namespace Enterprise.Tests.Part079
{
    public class DmdCallBackUserTests
    {
        // The designer's database: class State with its attributes and the PGM planned-activities mechanism.
        static SmSessionClass Database(bool withMechanism = true)
        {
            var session = new SmSessionClass();
            var state = session.MetaInfoObject.DefineClass(7, "State", "TDM_STATES", ClassTypeEnum.SM_CLASS_NORMAL);
            foreach (var a in new[] { "TDM_NAME", "TDM_IMAGE", "DESCRIPTION" }) state.AddAttribute(a, SmDataTypesEnum.SM_DT_STRING, 80);
            // TDM_BEHAVIOR_ID is among the integer attributes; the first test expects it to hold
            // the mechanism id 77 in every state.
            foreach (var a in new[] { "TDM_BEHAVIOR_ID", "VALUE_ORDER", "TDM_IS_DEFAULT", "TDM_SYSTEM_VALUE" }) state.AddAttribute(a, SmDataTypesEnum.smTypeInteger, 4);
            if (withMechanism) session.MetaInfoObject.DefineMechanism(77, "TDMX_PGM_PLNACTS");
            return session;
        }

        static ISmRecordList States(ISmSession session)
        {
            ISmQuery q = session.ObjectStore.NewQuery();
            // Role "F" names class 7 in the query, and each selected attribute is qualified with
            // that same role.
            q.QueryDefinition.Roles.Add(7, "F");
            foreach (var a in new[] { "TDM_NAME", "TDM_IMAGE", "VALUE_ORDER", "TDM_IS_DEFAULT", "TDM_BEHAVIOR_ID" }) q.QueryDefinition.Select.Add(a, "F", false);
            q.Run();
            return q.QueryResult;
        }

        static string Execute(ISmSession session)
        {
            string warning;
            ((ISmDlbAddOn)new TDmdCallBackUser()).Execute((SmSession)session, true, out warning);
            return warning;
        }

        [Fact]
        public void ExecuteAddsTheSevenStatesAndUpdatesThemOnTheSecondRun()
        {
            var session = Database();
            Assert.Equal("", Execute(session));
            var states = States(session);
            Assert.Equal(7, states.RecordCount);
            for (int i = 0; i < 7; i++)
            {
                string name = states.get_ValueAsString("TDM_NAME", i);
                // The name's position in this array is the expected VALUE_ORDER. For example "In
                // Work" is at index 2, so its record must hold 2; a name not in the list gives -1
                // and fails the comparison.
                int order = System.Array.IndexOf(new[] { "Draft", "Initiated", "In Work", "Completed", "Approved", "Canceled", "On Hold" }, name);
                Assert.Equal(order, states.get_ValueAsInteger("VALUE_ORDER", i));
                Assert.Equal("ST " + name + ".ico", states.get_ValueAsString("TDM_IMAGE", i));
                Assert.Equal(name == "Draft" ? 1 : 0, states.get_ValueAsInteger("TDM_IS_DEFAULT", i));
                Assert.Equal(77, states.get_ValueAsInteger("TDM_BEHAVIOR_ID", i));
            }

            // A second run finds each state by name and mechanism and updates it in place.
            var draft = session.ObjectStore.ObjectFromData(States(session).GetRecord(0), true);
            draft.Data.set_ValueAsString("TDM_IMAGE", "old.ico");
            draft.UpdateEx(session.ObjectStore.DefaultBehavior);
            Assert.Equal("", Execute(session));
            states = States(session);
            Assert.Equal(7, states.RecordCount);
            Assert.Equal("ST " + states.get_ValueAsString("TDM_NAME", 0) + ".ico", states.get_ValueAsString("TDM_IMAGE", 0));
        }

        [Fact]
        public void AMissingMechanismComesBackAsWarning()
        {
            var session = Database(withMechanism: false);
            string warning = Execute(session);
            // Without the mechanism the add-on does not throw; it reports the exception in the
            // warning text and, per the next assertion, leaves no states.
            Assert.StartsWith("An Exception Occured when attempting to apply PGM LifeCycle States : ", warning);
            Assert.Equal(0, States(session).RecordCount);
        }
    }
}
