/*
 * Holds one link between two objects as plain settable values: the link's own id, class id and
 * type, the class and object ids at each end, and an ordered list of name-value attributes.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
    class MappedLink : IMappedLink
    {
        private short m_toClassId;
        private short m_fromClassId;
        private int m_toObjectId;
        private int m_fromObjectId;
        private int m_id;
        private short m_classId;
        private string m_type;
        /// <summary>
        /// Attribute pairs in insertion order; duplicate names are kept, so the same name can
        /// appear more than once.
        /// </summary>
        private List<KeyValuePair<string, string>> m_attributes;
        public MappedLink()
        {
            m_attributes = new List<KeyValuePair<string, string>>();
        }
        public short ToClassId
        {
            get { return m_toClassId; }
            set { m_toClassId = value; }
        }

        public short FromClassId
        {
            get { return m_fromClassId; }
            set { m_fromClassId = value; }
        }

        public int ToObjectId
        {
            get { return m_toObjectId; }
            set { m_toObjectId = value; }
        }

        public int FromObjectId
        {
            get { return m_fromObjectId; }
            set { m_fromObjectId = value; }
        }

        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public short ClassId
        {
            get { return m_classId; }
            set { m_classId = value; }
        }

        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        /// <summary>
        /// Returns a new array on each read, so changes to that array do not reach the link; use
        /// AddAttribute to add pairs.
        /// </summary>
        public KeyValuePair<string, string>[] Attributes
        {
            get
            {
                return m_attributes.ToArray();
            }
        }

        /// <summary>
        /// Appends the pair without checking for an existing name or for null values.
        /// </summary>
        public void AddAttribute(string AttributeName, string AttributeValue)
        {
            m_attributes.Add(new KeyValuePair<string, string>(AttributeName, AttributeValue));
        }
    }
}
