/*
 * Two constructors for the related-ECRs report form: one takes no arguments, and one hands the
 * home directory to the StandardReportForm base. Both then build the controls with
 * InitializeComponent.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmCommon;
using JalvoVan.Std.Interop.JalvoVan.SmConst;
using JalvoVan.Std.Interop.JalvoVan.SmField;
using JalvoVan.Std.Interop.JalvoVan.SmGUI;
using JalvoVan.Std.Interop.JalvoVan.SmRecord;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmRecListItem;
using JalvoVan.Std.Interop.JalvoVan.SmSplitterPane;


using JalvoVan.Solutions.PLMDB;
using JalvoVan.Solutions.PLMDB.GUI.Windows;

namespace JalvoVan.Std.Reports.GUI.Windows
{
    public partial class RelatedECRsInBOMForm : StandardReportForm
    {
        #region constructor
        public RelatedECRsInBOMForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// RelatedECRsInBOMUI uses this overload and passes smSession.Config.HomeDirectory. The
        /// base constructor runs before InitializeComponent.
        /// </summary>
        public RelatedECRsInBOMForm(string sHomeDirectory) : base(sHomeDirectory)
        {
            // The starter later reads and rewrites Instructions.Text, which needs the controls
            // built here.
            InitializeComponent();
        }

        #endregion
    }
}
