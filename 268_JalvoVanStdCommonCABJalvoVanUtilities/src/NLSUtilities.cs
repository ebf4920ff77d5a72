// Helpers of the CAB shell for translated texts (missing from the checkout): fills the [NLSID] properties of
// a class marked [NLSNamespace] from a message lookup.
using System;
using System.Reflection;
using JalvoVan.Std.Common.CAB.JalvoVan.Attributes;

namespace JalvoVan.Std.Common.CAB.JalvoVan.Utilities
{
    public static class NLSUtilities
    {
        /// <summary>lookup(namespace, appendix, id) gives the message; an empty message leaves the property unset.</summary>
        public static T Fill<T>(Func<string, string, string, string> lookup) where T : new()
        {
            T values = new T();
            NLSNamespaceAttribute ns = (NLSNamespaceAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(NLSNamespaceAttribute));
            if (ns == null) throw new ArgumentException(typeof(T).FullName + " has no NLSNamespace attribute");
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                NLSIDAttribute id = (NLSIDAttribute)Attribute.GetCustomAttribute(p, typeof(NLSIDAttribute));
                if (id == null || !p.CanWrite) continue;
                string text = lookup(ns.Namespace, ns.Appendix, id.ID);
                if (!string.IsNullOrEmpty(text)) p.SetValue(values, text, null);
            }
            return values;
        }
    }
}
