using System.Collections.Generic;
using System.IO;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using SolidWorks.Interop.swdocumentmgr;

namespace JalvoVan.Std.Integration.SolidWorks.PLM
{
    /// <summary>
    /// The PLM connection over a client session: a saved file becomes an object of the class
    /// configured for its document type, with its file name, folder and standard-part flag.
    /// </summary>
    public class PLMService : IPLMService
    {
        private readonly ISmSession session;
        private readonly string defaultWorkingDir;
        private readonly IDictionary<SwDmDocumentType, short> classIds;

        public PLMService(ISmSession session, string defaultWorkingDir, IDictionary<SwDmDocumentType, short> classIds)
        {
            this.session = session;
            this.defaultWorkingDir = defaultWorkingDir;
            this.classIds = classIds;
        }

        public string DefaultWorkingDir
        {
            get { return defaultWorkingDir; }
        }

        /// <summary>False for a document type without a class, or a real file that is missing.</summary>
        public bool Save(string filePath, SwDmDocumentType docType, bool isVirtual, bool standardPart)
        {
            short classId;
            if (!classIds.TryGetValue(docType, out classId) || (!isVirtual && !File.Exists(filePath)))
                return false;
            ISmObject obj = session.ObjectStore.NewObject(classId);
            obj.set_Value("CAD_REF_FILE_NAME", Path.GetFileName(filePath));
            obj.set_Value("DIRECTORY", Path.GetDirectoryName(filePath));
            obj.set_Value("STANDARD_PART", standardPart ? 1 : 0);
            obj.InsertEx(session.ObjectStore.DefaultBehavior);
            return true;
        }
    }
}
