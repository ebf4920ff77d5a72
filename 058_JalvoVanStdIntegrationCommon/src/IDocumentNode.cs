/*
 * Declares a node that is also an int-to-string property dictionary, carrying file and component
 * identity, LeadingCFO, record keys, lifecycle state and GetEmptyClone.
 */
using System.Collections.Generic;
using JalvoVan.Std.Integration.Common.Services;

namespace JalvoVan.Std.Integration.Common
{
    public interface IDocumentNode: INode, IDictionary<int, string>
    {
        string FileName { get; set; }
        string FilePath { get; set; }
        string FileId { get; set; }
        string ComponentName { get; set; }
        string Behavior { get; set; }
        string[] OpenParameters { get; set; }
        bool IsCFO { get; set; }
        /// <summary>
        /// Get-only, so callers change the returned dictionary in place.
        /// </summary>
        IDictionary<string, IList<int>> RecordKeys { get;}
        IDocumentNode LeadingCFO { get; set; }
        bool IsMissing { get; set; }
        LFCStateEnum LFCState { get; set; }
        string PLMId { get; set; }
        bool ReadOnly { get; set; }
        IDocumentNode GetEmptyClone();
    }
    
}
