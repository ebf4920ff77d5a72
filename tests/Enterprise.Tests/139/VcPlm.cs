/*
 * Builds an in-memory session for the profile-card tests. The constructor defines class 10 with
 * NAME, class 20 with NAME, PAGES and RELEASED, and class 30 with QTY, then inserts one folder.
 * Insert takes alternating attribute names and values, sets them on a new object and only then
 * inserts it. AddDocument uses Insert twice: once for the document and once for the link from the
 * stored folder to it.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace Enterprise.Tests.Part139
{
    /// <summary>A PLM stand-in session holding folders (10), documents (20) and folder-document links (30).</summary>
    internal class VcPlm
    {
        internal readonly SmSessionClass Session = new SmSessionClass();
        internal ISmObject Folder;

        internal VcPlm()
        {
            Session.MetaInfoObject.DefineClass(10, "Folder", "TN_FOLDER", ClassTypeEnum.SM_CLASS_NORMAL).AddAttribute("NAME", SmDataTypesEnum.SM_DT_STRING, 40);
            SmClassClass document = Session.MetaInfoObject.DefineClass(20, "Document", "TN_DOCUMENT", ClassTypeEnum.SM_CLASS_NORMAL);
            document.AddAttribute("NAME", SmDataTypesEnum.SM_DT_STRING, 40);
            document.AddAttribute("PAGES", SmDataTypesEnum.SM_DATATYPE_INTEGER, 4);
            document.AddAttribute("RELEASED", SmDataTypesEnum.smAttTypeDate, 8);
            SmClassClass link = Session.MetaInfoObject.DefineClass(30, "Contains", "TN_CONTAINS", ClassTypeEnum.SM_CLASS_NORMAL);
            link.AddAttribute("QTY", SmDataTypesEnum.SM_DATATYPE_INTEGER, 4);
            // These two ids make class 30 a link from folders to documents. The
            // CLASS_ID1/OBJECT_ID1 and CLASS_ID2/OBJECT_ID2 values in AddDocument name its two
            // ends.
            link.FromClassId = 10; link.ToClassId = 20;
            Folder = Insert(10, "NAME", "F1");
        }

        internal ISmObject Insert(short classId, params object[] values)
        {
            ISmObject o = Session.ObjectStore.NewObject(classId);
            for (int i = 0; i < values.Length; i += 2)
                o.set_Value((string)values[i], values[i + 1]);
            o.InsertEx(null);
            return o;
        }

        /// <summary>A document in the folder: the link (its QTY the pages) and the document.</summary>
        internal ISmObject AddDocument(string name, int pages, out ISmObject document)
        {
            document = Insert(20, "NAME", name, "PAGES", pages);
            // The link's QTY is set to the page count. For example, AddDocument("Spec", 12, ...)
            // gives PAGES 12 on the document and QTY 12 on the link.
            return Insert(30, "CLASS_ID1", 10, "OBJECT_ID1", Folder.ObjectId, "CLASS_ID2", 20, "OBJECT_ID2", document.ObjectId, "QTY", pages);
        }
    }
}
