// The hooks of the PLMDB solutions: a utility the PLM client starts on the selected records, which
// reads its settings, asks its dialog (through ShowGUI) and does its work.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Solutions.Infrastructure;

namespace JalvoVan.Solutions.PLMDB
{
    public class Hook
    {
        public const string NlsMessagesNameSpace = "jalvovan.std.NLS.Messages.PLMDB";
        protected ISmSession m_smSession;
        protected ISmRecordList m_smRecListIn;
        protected SettingsFunctions m_smSettingsFunctions;

        /// <summary>Raised when the hook needs its dialog; the handler shows it and sets the result.</summary>
        public event EventHandler<DialogEventArgs> ShowGUI;

        public Hook(ISmSession smSession, ISmRecordList smRecListIn)
        {
            m_smSession = smSession;
            m_smRecListIn = smRecListIn;
            m_smSettingsFunctions = new SettingsFunctions(smSession);
        }

        public ISmSession Session { get { return m_smSession; } }
        public ISmRecordList RecListIn { get { return m_smRecListIn; } }

        /// <summary>Reads the settings, shows the dialog and, when confirmed, keeps the user's choices.</summary>
        public virtual void Perform()
        {
            GetSettings();
            DialogEventArgs e = new DialogEventArgs(DialogResult.Cancel);
            OnShowGUI(e);
            if (e.Result == DialogResult.OK) SetSettings();
        }

        protected virtual void GetSettings() { }
        protected virtual void SetSettings() { }

        protected virtual void OnShowGUI(DialogEventArgs e)
        {
            EventHandler<DialogEventArgs> handler = ShowGUI;
            if (handler != null) handler(this, e);
        }

        /// <summary>The message of that id in the user's language, else the default message given.</summary>
        public string TranslateError(string sErrorId, string sDefaultMessage, object[] parameters)
        {
            string sMessage = new SmTranslator().GetCaption(string.Empty, NlsMessagesNameSpace, sErrorId, null, "Errors",
                m_smSession == null ? null : m_smSession.DefaultLanguage);
            return sMessage == null ? sDefaultMessage : Utils.FormatString(sMessage, parameters);
        }

        protected void DisplayMessage(string sMessageId, string sDefaultMessage, object[] parameters, PLMDB_MsgDlgDegree eDegree)
        {
            Utils.DisplayMessage(m_smSession, TranslateError(sMessageId, sDefaultMessage, parameters), eDegree);
        }

        /// <summary>The class of that name, or null when the data model has none.</summary>
        protected ISmClass CheckClass(string sClassName)
        {
            return string.IsNullOrEmpty(sClassName) ? null : m_smSession.MetaInfo.get_SmClassByName(sClassName);
        }
    }

    /// <summary>A hook on the selected item: the first selected record is the object it works on.</summary>
    public class ItemHook : Hook
    {
        ISmObject m_smObject;
        protected ISmBehavior m_smSilentBehavior;
        /// <summary>Drawings found (group 0) and, at the same positions, the item each belongs to (group 1).</summary>
        protected ObjectGroups m_sm2DObjects = new ObjectGroups();

        public ItemHook(ISmSession smSession, ISmRecordList smRecListIn) : base(smSession, smRecListIn) { }

        /// <summary>The selected object, retrieved with all its attributes; an empty selection has none.</summary>
        public ISmObject SmObject
        {
            get
            {
                if (m_smObject != null) return m_smObject;
                if (m_smRecListIn == null || m_smRecListIn.RecordCount == 0)
                    throw new CommonException(TranslateError("01500", "No object is selected.", new object[0]));
                ISmObject smObject = Session.ObjectStore.ObjectFromData(m_smRecListIn.GetRecord(0), true);
                m_smObject = Session.ObjectStore.RetrieveObject(smObject.ClassId, smObject.ObjectId);
                return m_smObject;
            }
        }

        /// <summary>The parent (item) class of the selected object's class.</summary>
        public short SuperClassId { get { return SmObject.SmClass.SuperClassId; } }

        /// <summary>The product structure link class of the item class.</summary>
        public short HierarchicalLinkId { get { return Session.MetaInfo.get_SmClass(SuperClassId).DefaultHierachicalClassId; } }

        /// <summary>Behaviour for reads that asks nothing and runs no scripts.</summary>
        public ISmBehavior SilentBehavior
        {
            get
            {
                if (m_smSilentBehavior == null)
                {
                    m_smSilentBehavior = Session.ObjectStore.DefaultBehavior.Clone();
                    m_smSilentBehavior.InvokeScripts = false;
                }
                return m_smSilentBehavior;
            }
        }

        protected ISmClass SmClassByClassMechanismName(string sClassMechanismName)
        {
            ISmClassMechanism smMechanism = Session.MetaInfo.get_ClassMechanismByName(sClassMechanismName);
            if (smMechanism == null || smMechanism.SupportedClasses.Count == 0) return null;
            ISmClasses smClasses = smMechanism.SupportedClasses;
            return smClasses.Count == 1 ? smClasses[0] : Session.MetaInfo.get_SmClass(smClasses[0].SuperClassId);
        }

        /// <summary>
        /// The date range of a filter as the first and last moment of its days; an empty bound
        /// leaves that side open. The operators stay those given (inclusive).
        /// </summary>
        protected object[] GetFormatedDate(string sFrom, string sTo, ref string sOperator1, ref string sOperator2, ref string sLogicalOperator)
        {
            DateTime dtFrom = string.IsNullOrEmpty(sFrom) ? DateTime.MinValue : Convert.ToDateTime(sFrom).Date;
            DateTime dtTo = string.IsNullOrEmpty(sTo) ? DateTime.MaxValue : Convert.ToDateTime(sTo).Date.AddDays(1).AddTicks(-1);
            return new object[] { dtFrom, dtTo };
        }

        /// <summary>The CAD mechanism that manages the object's class (a 3D model or CAD drawing), or null.</summary>
        protected ISmClassMechanism GetCAD(ISmObject smObject)
        {
            ISmClassMechanism smCAD = Session.MetaInfo.get_ClassMechanismByName("CAD");
            return smCAD != null && smObject.SmClass.MechanismManaged(smCAD.Id) ? smCAD : null;
        }

        /// <summary>"Item name (revision)" as a drawing's legend.</summary>
        protected string GetLegend(ISmObject smObject)
        {
            string sName = smObject.Data.get_ValueAsString("TDM_NAME");
            string sRevision = smObject.Data.Headers.HeaderExists("TDM_REVISION") ? smObject.Data.get_ValueAsString("TDM_REVISION") : null;
            return string.IsNullOrEmpty(sRevision) ? sName : sName + " (" + sRevision + ")";
        }

        /// <summary>The CAD documents (3D models) related to the item.</summary>
        protected void SearchFor3DObjects(ISmObject smItemObject, ref ISmObjects sm3DObjects, RevisionFilterEnum eRevisionFilter)
        {
            sm3DObjects = Session.ObjectStore.NewObjects();
            ISmObjects smDocuments = RetrieveRelated(smItemObject, Session.MetaInfo.GetInternalSmClass("TDMX_DOCUMENTS").ClassId, eRevisionFilter);
            for (int i = 0; i < smDocuments.Count; i++)
                if (GetCAD(smDocuments[i]) != null) sm3DObjects.Add(smDocuments[i]);
        }

        /// <summary>The drawings of the 3D models, each paired with the item in m_sm2DObjects.</summary>
        protected void SearchFor2DObjects(ISmObject smItemObject, ISmObjects sm3DObjects, RevisionFilterEnum eRevisionFilter,
            StateInfo[] arrStates, bool bDirect)
        {
            short nDrawingClassId = Session.MetaInfo.GetInternalSmClass("TDMX_DRAWING").ClassId;
            for (int i = 0; i < sm3DObjects.Count; i++)
            {
                ISmObjects sm2DObjects = RetrieveRelated(sm3DObjects[i], nDrawingClassId, eRevisionFilter);
                if (arrStates != null) Check2DObjectsState(arrStates, ref sm2DObjects);
                for (int j = 0; j < sm2DObjects.Count; j++)
                {
                    if (m_sm2DObjects[0] != null && m_sm2DObjects[0].GetObjectIndex(sm2DObjects[j].ClassId, sm2DObjects[j].ObjectId) >= 0) continue;
                    if (m_sm2DObjects[0] == null) m_sm2DObjects.Add(sm2DObjects[j].SmClass.Name, Session.ObjectStore.NewObjects());
                    if (m_sm2DObjects[1] == null) m_sm2DObjects.Add(string.Empty, Session.ObjectStore.NewObjects());
                    m_sm2DObjects[0].Add(sm2DObjects[j]);
                    m_sm2DObjects[1].Add(smItemObject);
                }
            }
        }

        /// <summary>Keeps the objects whose lifecycle state is one of the checked states.</summary>
        protected void Check2DObjectsState(StateInfo[] arrStates, ref ISmObjects sm2DObjects)
        {
            for (int j = sm2DObjects.Count - 1; j >= 0; j--)
            {
                bool bKeep = false;
                foreach (StateInfo oState in arrStates)
                    if (oState.Checked && sm2DObjects[j].Data.Headers.HeaderExists("STATE") && sm2DObjects[j].Data.get_ValueAsInteger("STATE") == oState.Id) bKeep = true;
                if (!bKeep) sm2DObjects.Remove(j);
            }
        }

        /// <summary>The objects of the class (or its sub classes) linked with the object either way, latest revisions only when asked.</summary>
        ISmObjects RetrieveRelated(ISmObject smObject, short nClassId, RevisionFilterEnum eRevisionFilter)
        {
            ISmObjects smResult = Session.ObjectStore.NewObjects();
            ISmClasses smLinkClasses = smObject.SmClass.GeneralLinks.GetLinkClasses(nClassId);
            for (int l = 0; l < smLinkClasses.Count; l++)
            {
                ISmQueryDefinition smQueryDefinition = Session.ObjectStore.NewQueryDefinition();
                smQueryDefinition.Roles.Add(smLinkClasses[l].ClassId, "L");
                smQueryDefinition.Roles.Add(nClassId, "S");
                smQueryDefinition.LinkQueryDirection = LinkQueryDirectionEnum.QUERY_LINKS_BOTH;
                ISmObjects smRelated = smObject.RetrieveRelationsEx(smQueryDefinition, SilentBehavior);
                for (int i = 0; smRelated != null && i < smRelated.Count; i++)
                {
                    ISmObject smRelatedObject = smRelated[i];
                    if (eRevisionFilter == RevisionFilterEnum.rvLastRevisionAndView)
                        smRelatedObject = smRelatedObject.RetrieveLastRevisionObject(eRevisionFilter);
                    if (smResult.GetObjectIndex(smRelatedObject.ClassId, smRelatedObject.ObjectId) < 0) smResult.Add(smRelatedObject);
                }
            }
            return smResult;
        }
    }

    /// <summary>Groups of objects by position; a group past the end is null.</summary>
    public class ObjectGroups
    {
        readonly List<KeyValuePair<string, ISmObjects>> m_lstGroups = new List<KeyValuePair<string, ISmObjects>>();
        public int Count { get { return m_lstGroups.Count; } }
        public ISmObjects this[int nIndex] { get { return nIndex < m_lstGroups.Count ? m_lstGroups[nIndex].Value : null; } }
        public void Add(string sKey, ISmObjects smObjects) { m_lstGroups.Add(new KeyValuePair<string, ISmObjects>(sKey, smObjects)); }
    }
}
