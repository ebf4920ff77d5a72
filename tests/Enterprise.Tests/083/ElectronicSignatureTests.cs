/*
 * Checks two parts of the electronic signature solution against session and flow objects built in
 * the test. csNonActiveProcess reads a flow process from the flow store by the same two ids used
 * to add it and selects the signature nodes still open. csUserAccountManagment reads password
 * policy, lock status and password hashes from the session's user account management object.
 */
using JalvoVan.Solutions.ElectronicSignature;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;
using JalvoVan.Std.Interop.JalvoVan.SmartInternal;
using Xunit;

namespace Enterprise.Tests.Part083
{
    public class ElectronicSignatureTests
    {
        /// <summary>
        /// Each node gets policy 2 and exactly one event, so a case can vary just status, script,
        /// event type or response.
        /// </summary>
        private static SmNodeClass AddNode(SmFlowProcessClass process, int id, string description, NodeStatusEnum status, string script, FlowEventsEnum flowEvent, ResponseTypeEnum response)
        {
            SmNodeClass node = new SmNodeClass { ObjectID = id, Description = description, Policy = 2, FlowStatus = status };
            node.Events.Add(new SmFlowEventClass { EventType = flowEvent, ResponseType = response, ScriptName = script });
            process.Chart.NodeList.Add(node);
            return node;
        }

        [Fact]
        public void NonCompletedSignatureNodesAreTheOpenNodesThatRunTheSignatureScriptOnInput()
        {
            SmSessionClass session = new SmSessionClass();
            SmFlowStoreClass flowStore = new SmFlowStoreClass(session);
            SmFlowProcessClass process = flowStore.AddProcess(300, 7, "Release");
            // Of the four nodes only Approve is expected back. Review is completed and Notify runs
            // another script. Sign uses the signature script but differs in both event type and
            // response, so this case cannot tell which of the two excludes it.
            AddNode(process, 1, "Review", NodeStatusEnum.nsCompleted, Globals.ES_SCRIPT, FlowEventsEnum.feInputToTask, ResponseTypeEnum.ResponeExternalTasks);
            AddNode(process, 2, "Approve", NodeStatusEnum.nsActive, Globals.ES_SCRIPT, FlowEventsEnum.feInputToTask, ResponseTypeEnum.ResponeExternalTasks);
            AddNode(process, 3, "Notify", NodeStatusEnum.nsNotStarted, "Mail_Send", FlowEventsEnum.feInputToTask, ResponseTypeEnum.ResponeExternalTasks);
            AddNode(process, 4, "Sign", NodeStatusEnum.nsNotStarted, Globals.ES_SCRIPT, FlowEventsEnum.siEventNormal, ResponseTypeEnum.siResponseApprove);

            csNonActiveProcess nonActive = new csNonActiveProcess(session, flowStore, 300, 7);

            Assert.Equal("Release", nonActive.Name);
            // AllNodes holds every node, completed or not; only the signature property filters.
            Assert.Equal(4, nonActive.AllNodes.Count);
            ISmNodes open = nonActive.GetAllNonCompletedSignatureNodes;
            Assert.Equal(1, open.Count);
            Assert.Equal("Approve", open[0].Description);
        }

        [Fact]
        public void ProcessWithoutSignatureNodesGivesNull()
        {
            SmSessionClass session = new SmSessionClass();
            SmFlowStoreClass flowStore = new SmFlowStoreClass(session);
            SmFlowProcessClass process = flowStore.AddProcess(300, 8, "Change");
            AddNode(process, 1, "Review", NodeStatusEnum.nsCompleted, Globals.ES_SCRIPT, FlowEventsEnum.feInputToTask, ResponseTypeEnum.ResponeExternalTasks);

            // With no open signature node the property gives null rather than an empty collection,
            // so a caller has to test for null before reading Count.
            Assert.Null(new csNonActiveProcess(session, flowStore, 300, 8).GetAllNonCompletedSignatureNodes);
        }

        [Fact]
        public void PasswordPolicyHashAndLockStatusComeFromTheSessionsAccountManagement()
        {
            SmSessionClass session = new SmSessionClass();
            // The policy values are set directly on the accounts object; LockStatus marks one
            // login with 1, and a login absent from it reads as 0.
            SmUserAccountManagementClass accounts = new SmUserAccountManagementClass { MaximumPasswordAge = 90, MinimumPasswordLength = 8, AccountLockoutThreshold = 3 };
            accounts.LockStatus["jdoe"] = 1;
            session.UserAccountManagementObject = accounts;
            csUserAccountManagment management = new csUserAccountManagment();

            Assert.Equal(90, management.GetUserAccountMgmValue(csUserAccountManagment.UserAccountManagmentValue.MaxPasswordAge, session));
            Assert.Equal(8, management.GetUserAccountMgmValue(csUserAccountManagment.UserAccountManagmentValue.MinPasswordLength, session));
            Assert.Equal(3, management.GetUserAccountMgmValue(csUserAccountManagment.UserAccountManagmentValue.AccountLockoutThreshhold, session));
            // Lock status and hashing use the overload that also takes a login and a password.
            Assert.Equal(1, management.GetUserAccountMgmValue(csUserAccountManagment.UserAccountManagmentValue.UserLockStatus, "jdoe", "x", session));
            Assert.Equal(0, management.GetUserAccountMgmValue(csUserAccountManagment.UserAccountManagmentValue.UserLockStatus, "ann", "x", session));
            // The expected hash is computed by the accounts object itself, so this checks that the
            // value is passed through, not any particular hash.
            Assert.Equal(accounts.HashPassword("jdoe", "secret"),
                management.GetUserAccountMgmValue(csUserAccountManagment.UserAccountManagmentValue.HashedPassword, "jdoe", "secret", session));
        }
    }
}
