using System;


namespace JalvoVan.Std.Applications.CommunityWorkspace.MST_COM
{
    /// <summary>
    /// Instance getters over private constants; a caller must create an instance to read any code
    /// or key, and every instance returns the same values.
    /// </summary>
    public class TreeViewConstants
    {
        /// <summary>
        /// Invalid node type 
        /// </summary>
        private const short TYPE_INVALID = -1;

        /// <summary>
        /// Community Structure info type 
        /// </summary>
        private const short TYPE_COMMUNITY = 1;

        /// <summary>
        /// Folders Structure info type
        /// </summary>
        private const short TYPE_FOLDER = 2;

        /// <summary>
        /// Flow Nodes Structure info type
        /// </summary>
        private const short TYPE_FLOW_NODE = 3;

        /// <summary>
        /// Flow Process Structure info type
        /// </summary>
        private const short TYPE_FLOW_PROCESS = 4;

        /// <summary>
        /// JalvoVan Object Structure info type
        /// </summary>
        private const short TYPE_ST_OBJECT = 5;

        /// <summary>
        /// Taskbox Structure info type
        /// </summary>
        private const short TYPE_TASKBOX = 6;


        /// <summary>
        /// Community Structure info type 
        /// </summary>
        public short CommunityType
        {
            get
            {
                // Codes are shorts, so a stored type read back as another integer width must be
                // cast to short before comparing.
                return TYPE_COMMUNITY;
            }
        }

        /// <summary>
        /// Folders Structure info type
        /// </summary>
        public short FolderType
        {
            get
            {
                return TYPE_FOLDER;
            }
        }

        /// <summary>
        /// Taskbox Structure info type
        /// </summary>
        public short TaskboxType
        {
            get
            {
                return TYPE_TASKBOX;
            }
        }
        /// <summary>
        /// Flow Nodes Structure info type
        /// </summary>
        public short FlowNodeType
        {
            get
            {
                return TYPE_FLOW_NODE;
            }
        }

        /// <summary>
        /// Flow Process Structure info type 
        /// </summary>
        public short FlowProcessType
        {
            get
            {
                return TYPE_FLOW_PROCESS;
            }
        }

        /// <summary>
        /// JalvoVan Object Structure info type
        /// </summary>
        public short JalvoVanObjectType
        {
            get
            {
                return TYPE_ST_OBJECT;
            }
        }

        /// <summary>
        /// Invalid node type 
        /// </summary>
        public short InvalidType
        {
            get
            {
                // The only negative code, so no tagged node type can be mistaken for it; the other
                // types run 1 to 6 with no gaps.
                return TYPE_INVALID;
            }


        }


        /// <summary>
        /// Type info key in the TreeData info mapping of each TreeNode
        /// </summary>
        public string TypeInfoKey
        {
            get
            {
                // The value stored under this key is one of the short type codes above, and it
                // selects which of the other keys a node is expected to carry.
                return "TYPE";
            }
        }

        /// <summary>
        /// JalvoVan class Id info key in in the TreeData info mapping of each TreeNode
        /// </summary>
        public string JalvoVanClsIdInfoKey
        {
            get
            {
                // The keys are case-sensitive in an ordinal string comparison, so "CLASS_ID" and
                // "Class_Id" would name separate entries.
                return "CLASS_ID";
            }
        }

        /// <summary>
        /// JalvoVan Object's Id info key in in the TreeData info mapping of each TreeNode
        /// </summary>
        public string JalvoVanObjIdInfoKey
        {
            get
            {
                return "OBJECT_ID";
            }
        }

        /// <summary>
        /// JalvoVan Object info key in in the TreeData info mapping of each TreeNode
        /// </summary>
        public string JalvoVanObjectInfoKey
        {
            get
            {
                return "OBJECT";
            }
        }

        
        /// <summary>
        /// Community info key in in the TreeData info mapping of each TreeNode
        /// </summary>
        public string CommunityInfoKey
        {
            get
            {
                return "COMMUNITY";
            }
        }

        /// <summary>
        /// Folder info key in in the TreeData info mapping of each TreeNode
        /// </summary>
        public string FolderInfoKey
        {
            get
            {
                return "FOLDER";
            }
        }

        /// <summary>
        /// Flow Process info key in in the TreeData info mapping of each TreeNode
        /// </summary>
        public string FlowProcessInfoKey
        {
            get
            {
                return "FLOW_PROCESS";
            }
        }


        /// <summary>
        /// Flow Node info key in in the TreeData info mapping of each TreeNode
        /// </summary>
        public string FlowNodeInfoKey
        {
            get
            {
                return "FLOW_NODE";
            }
        }

        /// <summary>
        /// History Object Id info key in in the TreeData info mapping of each TreeNode
        /// </summary>
        public string HistoryInfoKey
        {
            get
            {
                // This key's text ends in "_ID" while the property name does not, so search by the
                // returned string rather than the property name when tracing stored history data.
                return "HISTORY_ID";
            }
        }


        /// <summary>
        /// Parent info key in in the TreeData info mapping of each TreeNode
        /// </summary>
        public string JalvoVanParentInfoKey
        {
            get
            {
                // Unlike the plain COMMUNITY and FOLDER keys, this one is exposed under a
                // JalvoVan-prefixed name; the stored text carries no prefix.
                return "PARENT";
            }
        }

        /// <summary>
        /// Taskbox info key in in the TreeData info mapping of each TreeNode
        /// </summary>
        public string TaskboxInfoKey
        {
            get
            {
                // Changing any key string here makes data already stored under the old string
                // unreachable through these properties.
                return "TASKBOX";
            }
        }

       

    }
}
