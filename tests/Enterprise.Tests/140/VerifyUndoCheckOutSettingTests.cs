/*
 * Checks the undo check-out prompt. A document that is the parent end of a "Document Tree" link
 * (class 30, from class 20 to class 20) gets a read-only warning naming it by TDM_ID and
 * DESCRIPTION. A document that is only a link's target gets a question naming its TDM_ID. Loading
 * from an empty task record reports an update and clears the value.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.VC.Data.JalvoVan;
using Xunit;

namespace Enterprise.Tests.Part140
{
    public class VerifyUndoCheckOutSettingTests
    {
        [Fact]
        public void ADocumentWithChildrenIsNamedAsParentElseUndoIsAskedFor()
        {
            SmSessionClass session = new SmSessionClass();
            SmClassClass document = session.MetaInfoObject.DefineClass(20, "Document", "TN_DOCUMENT", ClassTypeEnum.SM_CLASS_NORMAL);
            document.AddAttribute("TDM_ID", SmDataTypesEnum.SM_DT_STRING, 40);
            document.AddAttribute("DESCRIPTION", SmDataTypesEnum.SM_DT_STRING, 80);
            SmClassClass tree = session.MetaInfoObject.DefineClass(30, "Document Tree", "TN_TREE", ClassTypeEnum.SM_CLASS_NORMAL);
            tree.FromClassId = 20; tree.ToClassId = 20;
            ISmObject parent = Insert(session, 20, "TDM_ID", "A1", "DESCRIPTION", "Bolt");
            ISmObject child = Insert(session, 20, "TDM_ID", "A2");
            // This link alone makes `parent` a parent. `child` is only the target end, so it still
            // gets the question.
            Insert(session, 30, "CLASS_ID1", 20, "OBJECT_ID1", parent.ObjectId, "CLASS_ID2", 20, "OBJECT_ID2", child.ObjectId);

            // The parent is reread from the object store before it is passed in. The expected text
            // joins TDM_ID and DESCRIPTION as 'A1 - Bolt'.
            VerifyUndoCheckOutSetting setting = new VerifyUndoCheckOutSetting(session.ObjectStore.RetrieveObject(20, parent.ObjectId));
            Assert.Equal("'A1 - Bolt' is referenced as parent in class 'Document Tree'. Do you want to continue?", setting.Value);
            Assert.True(setting.ReadOnly);

            setting = new VerifyUndoCheckOutSetting(child);
            Assert.Equal("Verify Undo Check Out for 'A2'", setting.Value);
            // A blank SmRecordClass counts as an update and leaves the value as the empty string.
            Assert.True(setting.LoadFromTaskRecord(new SmRecordClass()).Updated);
            Assert.Equal(string.Empty, setting.Value);
        }

        private static ISmObject Insert(SmSessionClass session, short classId, params object[] values)
        {
            ISmObject o = session.ObjectStore.NewObject(classId);
            for (int i = 0; i < values.Length; i += 2)
                o.set_Value((string)values[i], values[i + 1]);
            o.InsertEx(null);
            return o;
        }
    }
}
