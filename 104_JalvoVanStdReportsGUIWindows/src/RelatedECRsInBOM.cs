/*
 * Hook for the related-ECRs-in-BOM report. It passes the session and selected records to the Hook
 * base constructor. It also holds a list of folder names that RelatedECRsInBOMStarter reads when
 * it fills in the form's instruction text.
 */
using System.Windows.Forms;
using System.Xml.XPath;

using JalvoVan.Std.Interop.JalvoVan.SmRecord;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmCommon;
using JalvoVan.Std.Interop.JalvoVan.SmConst;
using JalvoVan.Std.Interop.JalvoVan.SmField;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartClient.Actions;
using JalvoVan.Std.Interop.JalvoVan.SmartServerHook;
using JalvoVan.Std.Interop.JalvoVan.SmRecListItem;
using JalvoVan.Std.Interop.JalvoVan.Interface;
using JalvoVan.Solutions.PLMDB;
using System.Collections.Generic;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    internal class RelatedECRsInBOM : Hook
    {
        #region Values
        // The search form
        RelatedECRsInBOMForm FormRelated;

        /// <summary>
        /// RelatedECRsInBOMStarter.SetNLSControlCaptions joins these entries with " or " and
        /// formats the result into the instructions text, so ["Parts", "Drawings"] gives "Parts or
        /// Drawings". An empty list gives an empty string.
        /// </summary>
        public List<string> FolderNames = new List<string>();
        #endregion
        #region constructor
        /// <summary>
        /// Adds nothing of its own; the session and record list go straight to the Hook base
        /// constructor.
        /// </summary>
        public RelatedECRsInBOM(ISmSession smSession, ISmRecordList smRecListIn) : base(smSession, smRecListIn)
        {

        }
        #endregion
        #region Functions

        #endregion
    }
}
