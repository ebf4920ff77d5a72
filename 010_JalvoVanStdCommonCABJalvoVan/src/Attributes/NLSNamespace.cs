/*
 * Two read-only attributes: one for classes, holding a namespace and an appendix string, and one
 * for properties, holding an ID string. Each value is set once through the constructor and only
 * exposed through a getter.
 */
using System;

namespace JalvoVan.Std.Common.CAB.JalvoVan.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class NLSNamespaceAttribute : System.Attribute
    {
        private string m_namespace;
        private string m_appendix;

        /// <summary>
        /// No checks are made, so null or empty strings are stored and returned as given.
        /// </summary>
        public NLSNamespaceAttribute(string @namespace,string appendix)
        {
            m_namespace = @namespace;
            m_appendix = appendix;
        }

        public string Namespace
        {
            get
            {
                return m_namespace;
            }
           
        }
        public string Appendix
        {
            get
            {
                return m_appendix;
            }
           
        }

    }
    [AttributeUsage(AttributeTargets.Property)]
    public class NLSIDAttribute: System.Attribute
    {
        private string m_id;
        public NLSIDAttribute(string id)
        {
            m_id = id;
        }
        public string ID
        {
            get
            {
                return m_id;
            }
        }
    }

}
