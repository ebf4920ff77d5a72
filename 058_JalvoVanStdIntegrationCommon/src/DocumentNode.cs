/*
 * Stores file, component, behavior and lifecycle details on top of Node's integer-keyed string
 * properties, plus a map from strings to lists of ints. The properties are plain fields with no
 * checks or change notification. Every constructor leaves recordKeys as a fresh, empty dictionary,
 * either directly or through the parameterless constructor. GetEmptyClone rebuilds a node from the
 * property dictionary, blanks its values and copies the record-key map.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Integration.Common.Services;

namespace JalvoVan.Std.Integration.Common
{
    public class DocumentNode : Node, IDocumentNode
    {
        #region private fields

        private string m_fileName;
        private string m_filePath;
        private string m_fileId;
        private string m_componentName;
        private string m_Behavior;
        private bool m_isCFO;
        /// <summary>
        /// Created in every constructor and otherwise replaced only on a clone, so RecordKeys is
        /// never null.
        /// </summary>
        private Dictionary<string, IList<int>> recordKeys;
        private bool isMissing;
        private IDocumentNode m_LeadingCFO;
        private LFCStateEnum lfcState;
        private string[] openParameters;
        private string plmId;
        private bool readOnly;
        #endregion

        /// <summary>
        /// Chains to the parameterless constructor first, so recordKeys exists before the four
        /// setters run.
        /// </summary>
        public DocumentNode(string filename, string filepath, string componentName, string behavior)
            : this()
        {
            this.Behavior = behavior;
            this.ComponentName = componentName;
            this.FilePath = filepath;
            this.FileName = filename;
        }

        public DocumentNode()
        {
            this.recordKeys = new Dictionary<string, IList<int>>();
        }

        /// <summary>
        /// Does not chain to this(), so it creates recordKeys itself; only the property values
        /// reach the base, so FileName, ComponentName and the other fields stay null or false.
        /// </summary>
        public DocumentNode(IDictionary<int, string> props)
            : base(props)
        {
            this.recordKeys = new Dictionary<string, IList<int>>();
        }


        #region IDocumentNode Members

        /// <summary>
        /// Builds the clone from this node's current properties, then sets every value on the clone
        /// to null. The keys stay, so this node keeps the values and the clone is left emptied.
        /// </summary>
        public IDocumentNode GetEmptyClone()
        {
            // DocumentNode implements IDictionary<int, string> through IDocumentNode, so passing
            // this selects the property-dictionary constructor.
            DocumentNode newNode = new DocumentNode(this);

            // The keys are copied into an array first, so the loop below writes to newNode without
            // enumerating its live key collection at the same time.
            int[] keys = new int[newNode.Keys.Count];

            newNode.Keys.CopyTo(keys, 0);

            foreach (int current in keys)
            {
                newNode[current] = null;
            }

            // The outer dictionary is new, but its IList<int> values are the same list objects, so
            // adding an id to a list on the clone also shows on this node.
            newNode.recordKeys = new Dictionary<string, IList<int>>(this.recordKeys);
            
            return newNode;
        }


        public string FileName
        {
            get
            {
                return m_fileName;
            }
            set
            {
                m_fileName = value;
            }
        }

        public string FilePath
        {
            get
            {
                return m_filePath;
            }
            set
            {
                m_filePath = value;
            }
        }

        public string FileId
        {
            get
            {
                return m_fileId;
            }
            set
            {
                m_fileId = value;
            }
        }

        public string ComponentName
        {
            get
            {
                return m_componentName;
            }
            set
            {
                m_componentName = value;
            }
        }

        public string Behavior
        {
            get
            {
                return m_Behavior;
            }
            set
            {
                m_Behavior = value;
            }
        }

        /// <summary>
        /// The array is stored and returned as is, so changes to its elements are seen by every
        /// holder.
        /// </summary>
        public string[] OpenParameters
        {
            get
            {
                return this.openParameters;
            }
            set
            {
                this.openParameters = value;
            }
        }

        public bool IsCFO
        {
            get
            {
                return m_isCFO;
            }
            set
            {
                m_isCFO = value;
            }
        }

        public IDocumentNode LeadingCFO
        {
            get
            {
                return m_LeadingCFO;
            }
            set
            {
                m_LeadingCFO = value;
            }
        }

        /// <summary>
        /// No setter; callers add and edit entries on the returned dictionary in place.
        /// </summary>
        public IDictionary<string, IList<int>> RecordKeys
        {
            get { return recordKeys; }
        }

        public bool IsMissing
        {
            get
            {
                return isMissing;
            }
            set
            {
                isMissing = value;
            }
        }

        public LFCStateEnum LFCState
        {
            get
            {
                return this.lfcState;
            }
            set
            {
                this.lfcState = value;
            }
        }

        public string PLMId
        {
            get
            {
                return this.plmId;
            }
            set
            {
                this.plmId = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }
            set
            {
                this.readOnly = value;
            }
        }

        #endregion
    }
}
