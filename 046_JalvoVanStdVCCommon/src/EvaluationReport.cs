/*
 * Collects the result of an evaluation: the inherited report items, a collection of files that
 * still need evaluating, and two flags telling whether the tree changed and whether its root was
 * replaced.
 */
using System;
namespace JalvoVan.Std.VC.Common
{
    [Serializable]
    internal class EvaluationReport : Report<IReportItem>, IEvaluationReport
    {
        #region Fields

        private bool m_treeChanged;
        private bool m_rootReplaced;
        private IFileInfoCollection m_filesToEvaluate;

        #endregion Fields

        #region Ctor

        /// <summary>
        /// m_rootReplaced is left at the bool default of false. FilesToEvaluate starts as an empty
        /// collection that this class never replaces.
        /// </summary>
        public EvaluationReport()
        {
            m_treeChanged = false;
            m_filesToEvaluate = new FileInfoCollection();
        }

        #endregion Ctor

        #region IEvaluationReport Members

        public IFileInfoCollection FilesToEvaluate
        {
            get { return m_filesToEvaluate; }
        }

        public bool TreeChanged
        {
            get { return m_treeChanged; }
            set { m_treeChanged = value; }
        }

        public bool RootReplaced
        {
            get { return m_rootReplaced; }
            set { m_rootReplaced = value; }
        }
        #endregion IEvaluationReport Members
    }
}
