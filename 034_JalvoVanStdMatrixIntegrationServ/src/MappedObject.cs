/*
 * Holds one object's name, type, policy, state, integer id, short class id and an ordered list of
 * name/value attribute pairs. Attributes are only appended through AddAttribute and read back as
 * an array copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
    class MappedObject : IMappedObject, IMappedItem
    {
        private string m_name;
        private string m_type;
        /// <summary>
        /// Keeps insertion order and accepts duplicate names, since entries are only ever appended.
        /// </summary>
        private List<KeyValuePair<string, string>> m_attributes;
        private string m_policy;
        private string m_state;
        private int m_id;
        private short m_classId;

        public MappedObject()
        {
            m_attributes = new List<KeyValuePair<string, string>>();
        }
        public KeyValuePair<string, string>[] Attributes
        {
            // ToArray returns a new array, so callers cannot change the internal list through it.
            get { return m_attributes.ToArray(); }
        }

        public string Name { get { return m_name; } set { m_name = value; } }
        
        public string Policy { get { return m_policy; } set { m_policy = value; } }

        public string State { get { return m_state; } set { m_state = value; } }
        
        public int Id { get { return m_id; } set { m_id = value; } }
        
        public short ClassId { get { return m_classId; } set { m_classId = value; } }

        public string Type { get { return m_type; } set { m_type = value; } }
        
        public void AddAttribute(string AttributeName, string AttributeValue)
        {
            m_attributes.Add(new KeyValuePair<string, string>(AttributeName, AttributeValue));
        }
    }
}
