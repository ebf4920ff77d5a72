/*
 * Tests SmIntegrationToolsInternal on a session built in the constructor. It has a logged-in user,
 * a CAD document class with a mechanism and an operation, a person class, a link class between
 * documents, a vault mapped to a temp folder, and a property mapping for one application. Two
 * documents, an assembly and a bolt, are linked parent to child, and each has a file in the vault
 * folder. Tool output in IXF form is read back through the file components reader, and Dispose
 * deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using JalvoVan.Std.Foundation.SmartIntegrationServerTools;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter;
using JalvoVan.Std.Interop.JalvoVan.SmIntegrationTools;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using Xunit;

namespace Enterprise.Tests.Part086
{
    /// <summary>A CAD assembly with a bolt in the vault of a PLM stand-in session, mapped for the SolidWorks integration.</summary>
    public class SmIntegrationToolsInternalTests : IDisposable
    {
        /// <summary>
        /// Class ids shared by the meta info and the inserted objects; Document is also the class
        /// of the mapping and of the CopyFile operation.
        /// </summary>
        private const short Document = 20, Person = 30, Structure = 40, Vault = 50;
        /// <summary>
        /// Each test instance gets its own folder, since xUnit creates a new instance per test, so
        /// vault files and extracted IXF content stay apart between tests.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ixf-" + Guid.NewGuid().ToString("N"));
        private readonly SmSessionClass session = new SmSessionClass();
        private readonly SmUserMetaInfoClass.User user = new SmUserMetaInfoClass.User { Id = 1, Login = "cad", Password = "pw" };
        private readonly SmIntegrationToolsInternal tools = new SmIntegrationToolsInternal();
        /// <summary>
        /// Object id of the assembly document, the root passed to CopyFiles.
        /// </summary>
        private readonly int asm;

        public SmIntegrationToolsInternalTests()
        {
            Directory.CreateDirectory(dir);
            SmEngineClass engine = new SmEngineClass();
            engine.DatabaseList.Add(new SmDatabaseClass { Alias = "PLM", Password = "pw" });
            session.Init(engine, "CAD", "cfg");
            session.OpenDatabaseConnection("PLM", "pw", false);
            session.UserMetaInfoObject.Users.Add(user);
            // The login uses the user added just above; that user is kept in a field so a test can
            // deny operations to it later.
            session.UserLogin("cad", "pw");

            SmMetaInfoClass meta = session.MetaInfoObject;
            SmClassClass doc = meta.DefineClass(Document, "CAD Document", "TN_DOC", ClassTypeEnum.ctENGINEERING_CLASS);
            foreach (string name in new[] { "FILE_NAME", "DIRECTORY", "CAD_REF_FILE_NAME", "TDM_FILE_ID", "TDM_COMPONENT_NAME", "TDM_DESCRIPTION" })
                doc.AddAttribute(name, SmDataTypesEnum.SM_DT_STRING, 255);
            doc.AddAttribute("TDM_FILE_VERSION", SmDataTypesEnum.smTypeInteger, 4);
            doc.AddAttribute("STATE", SmDataTypesEnum.smTypeInteger, 2);
            // OWNER references the Person class, whose primary attribute NAME is set a few lines
            // below.
            doc.AddAttribute("OWNER", SmDataTypesEnum.smREFERENCE_TO_CLASS_INSTANCE, 4).ReferencedClassId = Person;
            doc.Mechanisms.Add(5);
            // Mechanism 5 on the document class has the same name the tests pass as the
            // integration behavior.
            meta.DefineMechanism(5, "SolidWorks");
            meta.DefineClass(Person, "Person", "TN_PERSON", ClassTypeEnum.SM_CLASS_NORMAL).AddAttribute("NAME", SmDataTypesEnum.SM_DT_STRING, 40);
            ((SmClassClass)meta.get_SmClass(Person)).PrimaryAttributeNames.Add("NAME");
            SmClassClass link = meta.DefineClass(Structure, "CAD Structure", "TN_STRUCT", ClassTypeEnum.SM_CLASS_LINK);
            link.FromClassId = Document;
            link.ToClassId = Document;
            link.Data.AddHeader("SERVICE", 2, SmDataTypesEnum.smTypeInteger);
            // The link class's data gets a SERVICE column, and the value 0 is set on it.
            link.Data.set_ValueAsSmallInt("SERVICE", 0);
            meta.DefineClass(Vault, "Vault", "TN_VAULT", ClassTypeEnum.SM_CLASS_NORMAL);
            // Operation 7 applies to documents; once the user's DeniedOperations contains 7,
            // CopyFiles is refused.
            meta.DefineOperation(7, "CopyFile").ClassIds.Add(Document);

            SmSessionUtilClass util = new SmSessionUtilClass();
            util.Init(session);
            ISmObject vault = Insert(Vault);
            // The vault object is mapped to the test folder and registered as the WIP vault, so
            // the files written at the end are found there by file name.
            util.VaultFolders[vault.ObjectId] = dir;
            util.ObjectVaults[VaultTypeEnum.VT_WIP] = vault;
            // The tools find the session utility and the integration store by these service names,
            // so both must be registered before any tool call.
            session.Services["SmUtil.SmSessionUtil"] = util;

            SmIntegrationStoreClass store = new SmIntegrationStoreClass();
            SmPropertyGroupTypeClass type = new SmPropertyGroupTypeClass { Name = "Custom" };
            SmPropertyGroupClass group = new SmPropertyGroupClass { Name = "Description" };
            // One property, Description, maps to TDM_DESCRIPTION on the document class;
            // GetMappingFormats returns this as its single row.
            group.AddProperty("Description").MappingList.Add(new SmClassMappingClass { ClassId = Document, Attribute = doc.Attributes.ItemByName("TDM_DESCRIPTION") });
            type.GroupList.Add(group);
            store.Applications["SolidWorks"] = new SmPropertyGroupTypesClass { type };
            session.Services["SmIntegrationTool.SmIntegrationStore"] = store;

            int owner = Insert(Person, "NAME", "Smith").ObjectId;
            // STATE 2 and 4 appear as file states CheckedIn and Released in the CopyFiles output;
            // only the assembly has an owner.
            asm = Insert(Document, "FILE_NAME", "asm.sldasm", "CAD_REF_FILE_NAME", "asm.sldasm", "TDM_FILE_ID", "F1", "TDM_COMPONENT_NAME", "", "TDM_FILE_VERSION", 1, "STATE", 2, "OWNER", owner).ObjectId;
            int bolt = Insert(Document, "FILE_NAME", "bolt.sldprt", "CAD_REF_FILE_NAME", "bolt.sldprt", "TDM_FILE_ID", "F2", "TDM_COMPONENT_NAME", "", "TDM_FILE_VERSION", 3, "STATE", 4).ObjectId;
            // The link row joins the assembly as OBJECT_ID1 to the bolt as OBJECT_ID2, which
            // CopyFiles reports as the one parent-child link.
            Insert(Structure, "CLASS_ID1", Document, "OBJECT_ID1", asm, "CLASS_ID2", Document, "OBJECT_ID2", bolt);
            File.WriteAllText(Path.Combine(dir, "asm.sldasm"), "assembly");
            File.WriteAllText(Path.Combine(dir, "bolt.sldprt"), "bolt");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The values alternate attribute name and value, so "FILE_NAME", "asm.sldasm" sets one
        /// attribute; an odd count would go past the end of the array on the last pair.
        /// </summary>
        private ISmObject Insert(short classId, params object[] values)
        {
            ISmObject obj = session.ObjectStore.NewObject(classId);
            for (int i = 0; i < values.Length; i += 2)
                obj.set_Value((string)values[i], values[i + 1]);
            obj.InsertEx(null);
            return obj;
        }

        private ISmFileComponentsInfoInternal Read(string ixf)
        {
            // Each read extracts into a new subfolder of the test folder, so files from separate
            // calls do not overwrite each other.
            return new SmFileComponentsInfoReaderInternalClass().ConvertFromIXF(ixf, Path.Combine(dir, Guid.NewGuid().ToString("N")), ExtractionLocationDefinitionEnum.ixfextTemporaryLocal);
        }

        [Fact]
        public void CopyFilesPacksTheObjectWithItsLinkedChildFiles()
        {
            ISmFileComponentsInfoInternal info = Read(tools.CopyFiles(asm, Document, "SolidWorks", session));

            Assert.Equal(2, info.FileComponentObjects.Count);
            ISmFileComponentObjectInternal root = info.FileComponentObjects[0], bolt = info.FileComponentObjects[1];
            // Only the assembly is a root item; the bolt's SourceFile is a copy whose content
            // matches the vault file.
            Assert.Equal(new[] { root.Id }, info.FileComponentObjects.RootItems);
            Assert.Equal(new[] { "asm.sldasm", "F1", "CheckedIn" }, new[] { root.FileName, root.FileId, root.FileState });
            Assert.Equal(new[] { "bolt.sldprt", "F2", "Released" }, new[] { bolt.FileName, bolt.FileId, bolt.FileState });
            Assert.Equal("bolt", File.ReadAllText(bolt.SourceFile));
            Assert.Equal(1, info.FileComponentLinks.Count);
            Assert.Equal(root.Id, info.FileComponentLinks[0].ParentId);
            Assert.Equal(bolt.Id, info.FileComponentLinks[0].ChildId);
        }

        [Fact]
        public void CopyFilesRefusesMissingObjectsAndDeniedOperations()
        {
            // Object id 999 was never inserted, so the call fails with "Object not found"; after
            // operation 7 is denied, the same call on the real assembly is refused.
            Assert.Contains("Object not found", Assert.Throws<ApplicationException>(() => tools.CopyFiles(999, Document, "SolidWorks", session)).Message);
            user.DeniedOperations.Add(7);
            Assert.Contains("not allowed or not authorized", Assert.Throws<ApplicationException>(() => tools.CopyFiles(asm, Document, "SolidWorks", session)).Message);
        }

        [Fact]
        public void RetrieveObjectsInformationFillsTheComponentsFoundInThePlm()
        {
            SmFileComponentsInfoInternalClass request = new SmFileComponentsInfoInternalClass();
            foreach (string fileId in new[] { "F1", "" })
            {
                // Two request components are built: "_0" with file id F1, which matches the
                // assembly, and "_1" with an empty file id. Both start as Unknown, and the
                // assertions expect only the first to come back with a PLM state (CheckedIn).
                ISmFileComponentObjectInternal o = request.FileComponentObjects.Add(fileId.Length > 0 ? "_0" : "_1");
                o.FileName = "a.sldasm";
                o.FileId = fileId;
                o.ComponentName = "";
                o.IntegrationBehavior = "SolidWorks";
                o.FileState = "Unknown";
            }
            string requestFile = Path.Combine(dir, "request.ixf");
            new SmFileComponentsInfoWriterInternalClass().ConvertToIXF(request, requestFile);

            ISmFileComponentsInfoInternal info = Read(tools.RetrieveObjectsInformation(requestFile, "SolidWorks", session));
            Assert.Equal("CheckedIn", info.FileComponentObjects[0].FileState);
            Assert.Equal("Unknown", info.FileComponentObjects[1].FileState);
        }

        [Fact]
        public void MappingFormatsAndPreviousRevision()
        {
            ISmRecordList formats = tools.GetMappingFormats("SolidWorks", session);
            Assert.Equal(1, formats.RecordCount);
            Assert.Equal("Description", formats.get_ValueAsString("PROPERTY_NAME", 0));
            Assert.Equal("TDM_DESCRIPTION", formats.get_ValueAsString("ATTRIBUTE_NAME", 0));
            Assert.Equal(Document, formats.get_ValueAsSmallInt("CLASS_ID", 0));
            Assert.Throws<ApplicationException>(() => tools.GetMappingFormats("Inventor", session));

            // The stand-in keeps one revision an object, so there is no previous one.
            Assert.Contains("previous revisions", Assert.Throws<ApplicationException>(() => tools.GetPreviousRevision("F1", "", "SolidWorks", session)).Message);
            Assert.Contains("Integration behavior not found", Assert.Throws<ApplicationException>(() => tools.GetPreviousRevision("F1", "", "Inventor", session)).Message);
            Assert.Contains("Object not found", Assert.Throws<ApplicationException>(() => tools.GetPreviousRevision("F9", "", "SolidWorks", session)).Message);
        }
    }
}
