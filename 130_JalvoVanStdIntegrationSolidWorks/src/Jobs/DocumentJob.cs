using System;
using JalvoVan.Std.Integration.Common;

namespace JalvoVan.Std.Integration.SolidWorks.Jobs
{
    /// <summary>A job on one document; jobs of one type on the same file compare equal.</summary>
    public abstract class DocumentJob : IJob
    {
        protected CAD.ISWDocument subjectDoc;

        protected DocumentJob(CAD.ISWDocument subjectDoc)
        {
            this.subjectDoc = subjectDoc;
        }

        public int CompareKey
        {
            get { return StringComparer.OrdinalIgnoreCase.GetHashCode(subjectDoc.FilePath ?? string.Empty); }
        }

        public abstract bool Execute();
    }
}
