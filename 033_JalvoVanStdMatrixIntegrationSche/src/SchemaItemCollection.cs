/*
 * Stores schema items keyed by SmName, with a second dictionary from MappedName back to SmName so
 * an item can be found by either name. Add fills both dictionaries together, so every mapped name
 * points at a stored item, and a mapped-name lookup goes through the reverse map and then the main
 * one. Missing names return default(T) instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    public class SchemaItemCollection<T> : ISchemaItemCollection<T> where T : ISchemaItem
    {
        private Dictionary<String, T> m_schemaItemMapping;

        private Dictionary<String, String> m_reverseMapping;
                 
        public SchemaItemCollection()
        {
            m_schemaItemMapping = new Dictionary<String, T>();
            m_reverseMapping = new Dictionary<string, string>();
        }

        public void Add(T SchemaItem)
        {
            String smItemName = SchemaItem.SmName;
            String mappedItemName = SchemaItem.MappedName;

            // A null MappedName is not checked here; the ContainsKey call below throws
            // ArgumentNullException for it.
            if (String.IsNullOrEmpty(smItemName))
            {
                throw new ArgumentException();
            }

            // An item whose SmName or MappedName is already present is skipped without error, so
            // the first one wins: after adding A/x, adding B/x keeps only A.
            if (!m_schemaItemMapping.ContainsKey(smItemName) && !m_reverseMapping.ContainsKey(mappedItemName))
            {
                m_schemaItemMapping.Add(smItemName, SchemaItem);
                m_reverseMapping.Add(mappedItemName, smItemName);
            }
        }


        public T GetSchemaItemBySmName(string smName)
        {
            if (!m_schemaItemMapping.ContainsKey(smName))
            {
                return default(T);
            }
            else
            {
                return m_schemaItemMapping[smName];
            }
        }

        public T GetSchemaItemByMappedName(String MappedName)
        {
            if (!m_reverseMapping.ContainsKey(MappedName))
            {
                return default(T);
            }
            else
            {
                return m_schemaItemMapping[m_reverseMapping[MappedName]];             
            }
        }
        
        public List<String> GetSmItemNames()
        {
            // A new list is returned, so callers such as SchemaClass.GetAllSmAttributeNames can
            // append to it without changing the dictionary.
            return new List<String>(m_schemaItemMapping.Keys);
        }

        public List<String> GetMappedItemNames()
        {
            return new List<String>(m_reverseMapping.Keys);
        }

        public List<String> GetAllSchemaItemsDisplayNames()
        {
            List<String> AllItemsDisplayNames = new List<string>();
            foreach (T schemaItem in m_schemaItemMapping.Values)
            {
                AllItemsDisplayNames.Add(schemaItem.DisplayName);
            }
            return AllItemsDisplayNames;
        }

        public List<T> GetAllSchemaItems()
        {
            return new List<T>(m_schemaItemMapping.Values);
        }
    }
}
