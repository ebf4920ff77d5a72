// Stand-in for the PLM client (SmartGatewayObjectsStore COM server): gateway objects (a class name
// with attribute values and references to other gateway objects), made from PLM objects and
// written as XML in the form the gateway's reader reads back: <Objects><Class attr="value">
// <Class.Ref><Other .../></Class.Ref></Class></Objects>.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayInternalInterfaces;

namespace JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore
{
    /// <summary>Which links AddFromSmObject follows: none, children, or children and parents.</summary>
    public enum ObjectStoreFilterEnum { osfNone = 0, osfObjectOnly = 1, osfChildren = 2, osfChildrenAndParents = 3 }

    /// <summary>Implemented by the mapped filters: which classes a filtered add takes.</summary>
    public interface ISmGatewayClassFilter { bool Accepts(ISmObject smObject); }

    public interface ISmGatewayAttributesRaw
    {
        int Count { get; }
        void AddWithValue(string name, object value);
        void AddWithReference(string name, ISmGatewayObjectRaw reference);
    }

    public class SmGatewayAttributesRawClass : ISmGatewayAttributesRaw
    {
        public readonly List<KeyValuePair<string, object>> Values = new List<KeyValuePair<string, object>>();
        public readonly List<KeyValuePair<string, ISmGatewayObjectRaw>> References = new List<KeyValuePair<string, ISmGatewayObjectRaw>>();
        public int Count { get { return Values.Count + References.Count; } }
        public void AddWithValue(string name, object value) { Values.Add(new KeyValuePair<string, object>(name, value)); }
        public void AddWithReference(string name, ISmGatewayObjectRaw reference) { References.Add(new KeyValuePair<string, ISmGatewayObjectRaw>(name, reference)); }
    }

    public interface ISmGatewayObjectRaw
    {
        string ClassName { get; }
        ISmGatewayAttributesRaw Attributes { get; }
    }

    public class SmGatewayObjectRawClass : ISmGatewayObjectRaw, ISmGatewayRawObject
    {
        public string ClassName { get; set; }
        public ISmGatewayAttributesRaw Attributes { get; } = new SmGatewayAttributesRawClass();

        internal void Write(XmlWriter w)
        {
            SmGatewayAttributesRawClass a = (SmGatewayAttributesRawClass)Attributes;
            w.WriteStartElement(ClassName);
            foreach (KeyValuePair<string, object> v in a.Values) w.WriteAttributeString(v.Key, Convert.ToString(v.Value, System.Globalization.CultureInfo.InvariantCulture));
            foreach (KeyValuePair<string, ISmGatewayObjectRaw> r in a.References)
            {
                w.WriteStartElement(ClassName + "." + r.Key);
                ((SmGatewayObjectRawClass)r.Value).Write(w);
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }
    }

    public interface ISmGatewayObjectsRaw { int Count { get; } ISmGatewayObjectRaw this[int index] { get; } }

    public class SmGatewayObjectsRawClass : ISmGatewayObjectsRaw, ISmGatewayRawObjects
    {
        internal SmGatewayObjectsStoreClass store;
        internal readonly List<ISmGatewayObjectRaw> items = new List<ISmGatewayObjectRaw>();
        public int Count { get { return items.Count; } }
        public ISmGatewayObjectRaw this[int index] { get { return items[index]; } }
        object ISmGatewayRawObjects.this[int index] { get { return items[index]; } }
        public void AddNew(ISmGatewayObjectRaw gatewayObject) { items.Add(gatewayObject); }
        public void Clear() { items.Clear(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public void AddFromSmObject(ISmObject smObject, int depth) { items.Add(store.FromSmObject(smObject, depth, null)); }
        public void AddFromSmObjectWithFilter(ISmObject smObject, object filter, int depth) { items.Add(store.FromSmObject(smObject, depth, filter as ISmGatewayClassFilter)); }
    }

    public interface ISmGatewayObjectsStoreRaw { object Objects { get; } string XML { get; } }

    [ComImport, Guid("F5C7E6B1-40CC-11D2-BD22-00104B27975F"), CoClass(typeof(SmGatewayObjectsStoreClass))]
    public interface SmGatewayObjectsStore : ISmGatewayObjectsStoreRaw { }

    public class SmGatewayObjectsStoreClass : SmGatewayObjectsStore, ISmGatewayRawObjectsStore
    {
        readonly SmGatewayObjectsRawClass objects;
        public SmGatewayObjectsStoreClass() { objects = new SmGatewayObjectsRawClass { store = this }; }
        public object Log, Monitor;
        public ObjectStoreFilterEnum ObjectStoreFilter { get; set; }
        public object Objects { get { return objects; } }
        ISmGatewayRawObjects ISmGatewayRawObjectsStore.Objects { get { return objects; } }
        public void Init(object log, object monitor) { Log = log; Monitor = monitor; }
        public ISmGatewayObjectRaw NewGatewayObject(string className) { return new SmGatewayObjectRawClass { ClassName = className }; }

        public string XML
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    w.WriteStartElement("Objects");
                    foreach (SmGatewayObjectRawClass o in objects.items) o.Write(w);
                    w.WriteEndElement();
                }
                return sb.ToString();
            }
        }

        public void Save(string fileName) { File.WriteAllText(fileName, XML); }

        /// <summary>The object's attributes as values; its links (as the filter says, to depth) as references.</summary>
        internal SmGatewayObjectRawClass FromSmObject(ISmObject smObject, int depth, ISmGatewayClassFilter filter)
        {
            SmGatewayObjectRawClass g = new SmGatewayObjectRawClass { ClassName = smObject.SmClass == null ? "Object" : smObject.SmClass.Name.Replace(' ', '_') };
            CopyAttributes(smObject, g);
            if (depth > 0 && ObjectStoreFilter >= ObjectStoreFilterEnum.osfChildren)
            {
                ISmCompositeObjects children = smObject.RetrieveChildrenAndLinks(null);
                for (int i = 0; i < children.Count; i++)
                {
                    ISmObject child = children[i].ItemByRole("S");
                    if (child == null || (filter != null && !filter.Accepts(child))) continue;
                    ISmObject link = children[i].ItemByRole("L");
                    g.Attributes.AddWithReference(link != null && link.SmClass != null ? link.SmClass.Name.Replace(' ', '_') : "Child", FromSmObject(child, depth - 1, filter));
                }
            }
            return g;
        }

        static void CopyAttributes(ISmObject smObject, SmGatewayObjectRawClass g)
        {
            global::JalvoVan.Std.Interop.JalvoVan.SmRecList.ISmHeaders headers = smObject.Data.Headers;
            for (int i = 0; i < headers.Count; i++)
                g.Attributes.AddWithValue(headers.ItemByIndex(i).Name, smObject.Data.get_Value(headers.ItemByIndex(i).Name));
        }
    }
}

namespace JalvoVan.Std.Interop.JalvoVan.SmartGatewayInternalInterfaces
{
    public interface ISmGatewayRawObject { string ClassName { get; } }

    public interface ISmGatewayRawObjects : IEnumerable
    {
        int Count { get; }
        object this[int index] { get; }
        void AddNew(global::JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore.ISmGatewayObjectRaw gatewayObject);
        void AddFromSmObject(ISmObject smObject, int depth);
        void AddFromSmObjectWithFilter(ISmObject smObject, object filter, int depth);
        void Clear();
    }

    public interface ISmGatewayRawObjectsStore
    {
        ISmGatewayRawObjects Objects { get; }
        global::JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore.ObjectStoreFilterEnum ObjectStoreFilter { get; set; }
        string XML { get; }
        void Init(object log, object monitor);
        void Save(string fileName);
        global::JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore.ISmGatewayObjectRaw NewGatewayObject(string className);
    }
}
