/*
 * Checks that the inactivate-task attributes offer effective dates, a note and a phase that
 * defaults to the phase flagged as default. It also checks that the inactivate operation lists
 * itself and NoOperation among its related operations. AddPhase inserts the class-40 look-up
 * objects that the attributes read.
 */
using System;
using System.Linq;
using JalvoVan.Std.Foundation.Data.Lifecycle;
using JalvoVan.Std.Foundation.Data.Lifecycle.Operations;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using Xunit;

namespace Enterprise.Tests.Part128
{
    public class LifecycleTests
    {
        /// <summary>
        /// Inserts a phase with TDM_DEFAULT 0 or 1 and returns its ObjectId, so the test can
        /// compare it with the PHASE default.
        /// </summary>
        private static int AddPhase(SmSessionClass session, string name, int isDefault)
        {
            ISmObject phase = session.ObjectStore.NewObject(40);
            phase.set_Value("TDM_NAME", name);
            phase.set_Value("TDM_DEFAULT", isDefault);
            phase.InsertEx(null);
            return phase.ObjectId;
        }

        [Fact]
        public void InactivateTaskAsksForEffectivityNoteAndTheDefaultPhase()
        {
            SmSessionClass session = new SmSessionClass();
            session.MetaInfoObject.DefineClass(40, "Phase", "TDM_PHASE", ClassTypeEnum.ClassType_LookUp);
            AddPhase(session, "Concept", 0);
            int released = AddPhase(session, "Released", 1);

            TaskAttrributesCollection attributes = new InactivateTaskAttributes(session).Attributes;
            Assert.Equal(new[] { "EFFECTIVE_FROM", "EFFECTIVE_UNTIL", "DSC_NOTE", "PHASE" }, attributes.Keys.Cast<string>());
            Assert.Equal(SmDataTypesEnum.smDataTypeDateTime, attributes["EFFECTIVE_FROM"].DataType);
            // EFFECTIVE_FROM defaults to the current time, so the check allows one minute between
            // creation and assertion.
            Assert.True(DateTime.Now - (DateTime)attributes["EFFECTIVE_FROM"].DefaultValue < TimeSpan.FromMinutes(1));
            Assert.Equal(256, attributes["DSC_NOTE"].Size);
            // Released is the only phase with TDM_DEFAULT 1, so its id is the default.
            Assert.Equal(released, attributes["PHASE"].DefaultValue);

            InactivateOperation operation = new InactivateOperation();
            Assert.True(operation.GetRelatedOperations().Contains(LifecycleOperationCode.Inactivate));
            Assert.True(operation.GetRelatedOperations().Contains(LifecycleOperationCode.NoOperation));
        }
    }
}
