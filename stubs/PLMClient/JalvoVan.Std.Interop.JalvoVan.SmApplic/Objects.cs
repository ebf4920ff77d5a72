// Stand-in for the PLM client (SmApplic COM server): the object store. Objects are records
// (CLASS_ID, OBJECT_ID and attribute values) kept in memory, one store a database; links are objects of link
// classes carrying CLASS_ID1/OBJECT_ID1 (parent) and CLASS_ID2/OBJECT_ID2 (child).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Interop.JalvoVan.SmApplic
{
    public interface ISmBehavior
    {
        ConfirmOperationEnum ConfirmOperations { get; set; }
        CheckLinksOnDeleteEnum CheckLinksOnDelete { get; set; }
        ViewObjectAuthorizationEnum ViewObjectAuthorization { get; set; }
        bool CheckAuthorization { get; set; }
        bool InvokeScripts { get; set; }
        ISmBehavior Clone();
    }

    public class SmBehaviorClass : ISmBehavior
    {
        public ConfirmOperationEnum ConfirmOperations { get; set; }
        public CheckLinksOnDeleteEnum CheckLinksOnDelete { get; set; }
        public ViewObjectAuthorizationEnum ViewObjectAuthorization { get; set; }
        public bool CheckAuthorization { get; set; } = true;
        public bool InvokeScripts { get; set; } = true;
        public ISmBehavior Clone() { return (ISmBehavior)MemberwiseClone(); }
    }

    public interface ISmObjectStore
    {
        SmSession Session { get; }
        ISmBehavior DefaultBehavior { get; }
        ISmSequences Sequences { get; }
        ISmObject NewObject(short classId);
        ISmObjects NewObjects();
        ISmMultiObjects NewMultiObjects();
        ISmCompositeObject NewCompositeObject();
        ISmCompositeObjects NewCompositeObjects();
        ISmMultiCompositeObjects NewMultiCompositeObjects();
        ISmQuery NewQuery();
        ISmQueryDefinition NewQueryDefinition();
        ISmSimpleQuery NewSimpleQuery();
        ISmObject RetrieveObject(short classId, int objectId);
        ISmObject RetrieveObject(int classId, int objectId);
        ISmObject ObjectFromData(ISmRecord data, bool copy);
        ISmObjects ObjectsFromData(ISmRecordList data, bool copy);
        ISmObjects ObjectsFromDataByGroup(ISmRecordList data, string role, bool copy);
        ISmCompositeObjects CompositeObjectsFromData(ISmRecordList data, bool copy);
        ISmLookUpObjects GetLookUpList(short classId);
        ISmClassReferenceObjects GetSmClassReferenceList(short classId, int projectionId);
        ISmClassReferenceObject GetSmClassReferenceObject(short classId, int objectId, int projectionId);
        ISmClasses GetPossibleLinkClassesForObject(ISmObject smObject, LinkQueryDirectionEnum direction);
        ISmClasses GetPossibleLinkedClasses(ISmObject smObject, short linkClassId, LinkQueryDirectionEnum direction);
        ISmObject RetrieveOneLevelLink(short linkClassId, short classId1, int objectId1, short classId2, int objectId2);
    }

    /// <summary>The objects a session works on, by class and object id: those of its database, which all its sessions share.</summary>
    public class SmObjectStoreClass : ISmObjectStore
    {
        /// <summary>What a store holds (the database's one, SmDatabaseClass.Objects): objects, revision families, the last object id.</summary>
        internal class Contents
        {
            internal readonly Dictionary<short, SortedDictionary<int, SmRecordClass>> Rows = new Dictionary<short, SortedDictionary<int, SmRecordClass>>();
            internal readonly Dictionary<Tuple<short, int>, int> Families = new Dictionary<Tuple<short, int>, int>();
            internal int LastObjectId;
        }
        internal Contents contents = new Contents();
        internal readonly SmSessionClass session;
        internal Dictionary<short, SortedDictionary<int, SmRecordClass>> rows { get { return contents.Rows; } }
        internal int lastObjectId { get { return contents.LastObjectId; } set { contents.LastObjectId = value; } }
        internal SmObjectStoreClass(SmSessionClass session) { this.session = session; }

        public SmSession Session { get { return session; } }
        public ISmBehavior DefaultBehavior { get; } = new SmBehaviorClass();
        public ISmSequences Sequences { get; } = new SmSequencesClass();
        internal SmMetaInfoClass Meta { get { return session.MetaInfoObject; } }

        internal SortedDictionary<int, SmRecordClass> Table(short classId)
        {
            SortedDictionary<int, SmRecordClass> t;
            if (!rows.TryGetValue(classId, out t)) rows[classId] = t = new SortedDictionary<int, SmRecordClass>();
            return t;
        }

        internal SmRecordClass Stored(short classId, int objectId)
        {
            SmRecordClass r;
            return Table(classId).TryGetValue(objectId, out r) ? r : null;
        }

        /// <summary>All stored objects of the class and of its sub classes.</summary>
        internal IEnumerable<SmRecordClass> Extent(short classId)
        {
            SmClassClass c = Meta.Find(classId);
            foreach (KeyValuePair<short, SortedDictionary<int, SmRecordClass>> t in rows)
            {
                SmClassClass tc = Meta.Find(t.Key);
                if (t.Key == classId || (c != null && tc != null && tc.ChildOf(classId)))
                    foreach (SmRecordClass r in t.Value.Values) yield return r;
            }
        }

        public ISmObject NewObject(short classId)
        {
            SmObjectClass o = new SmObjectClass(this, new SmRecordClass());
            o.record.AddHeader("CLASS_ID", 0, SmDataTypesEnum.smTypeInteger);
            o.record.AddHeader("OBJECT_ID", 0, SmDataTypesEnum.smTypeLargeInt);
            o.record.set_Value("CLASS_ID", classId);
            o.record.set_Value("OBJECT_ID", 0);
            return o;
        }

        public ISmObjects NewObjects() { return new SmObjectsClass(); }
        public ISmMultiObjects NewMultiObjects() { return new SmMultiObjectsClass(); }
        public ISmCompositeObject NewCompositeObject() { return new SmCompositeObjectClass(); }
        public ISmCompositeObjects NewCompositeObjects() { return new SmCompositeObjectsClass(); }
        public ISmMultiCompositeObjects NewMultiCompositeObjects() { return new SmMultiCompositeObjectsClass(); }
        public ISmQuery NewQuery() { return new SmQueryClass(this); }
        public ISmQueryDefinition NewQueryDefinition() { return new SmQueryDefinitionClass(); }
        public ISmSimpleQuery NewSimpleQuery() { return new SmSimpleQueryClass(session); }

        public ISmObject RetrieveObject(int classId, int objectId) { return RetrieveObject((short)classId, objectId); }

        public ISmObject RetrieveObject(short classId, int objectId)
        {
            SmRecordClass r = Stored(classId, objectId);
            return r == null ? null : new SmObjectClass(this, r.Copy());
        }

        public ISmObject ObjectFromData(ISmRecord data, bool copy)
        {
            SmRecordClass r = (SmRecordClass)data;
            return new SmObjectClass(this, copy ? r.Copy() : r);
        }

        public ISmObjects ObjectsFromData(ISmRecordList data, bool copy)
        {
            SmObjectsClass objects = new SmObjectsClass();
            for (int i = 0; i < data.RecordCount; i++) objects.Add(ObjectFromData(data.GetRecord(i), true));
            return objects;
        }

        /// <summary>The objects of one role ("F", "L", "S") of a query result, each once.</summary>
        public ISmObjects ObjectsFromDataByGroup(ISmRecordList data, string role, bool copy)
        {
            SmObjectsClass objects = new SmObjectsClass();
            foreach (SmCompositeObjectClass c in ((SmCompositeObjectsClass)CompositeObjectsFromData(data, copy)).items)
            {
                ISmObject o = c.ItemByRole(role);
                if (o != null && objects.GetObjectIndex(o.ClassId, o.ObjectId) < 0) objects.Add(o);
            }
            return objects;
        }

        /// <summary>One composite object per record: the role-prefixed columns ("S.NAME") make one object each.</summary>
        public ISmCompositeObjects CompositeObjectsFromData(ISmRecordList data, bool copy)
        {
            SmCompositeObjectsClass result = new SmCompositeObjectsClass();
            SmRecordListClass list = (SmRecordListClass)data;
            for (int i = 0; i < list.RecordCount; i++)
            {
                SmRecordClass rec = (SmRecordClass)list.GetRecord(i);
                SmCompositeObjectClass composite = new SmCompositeObjectClass();
                Dictionary<string, SmRecordClass> byRole = new Dictionary<string, SmRecordClass>();
                for (int c = 0; c < list.headers.Count; c++)
                {
                    SmHeaderClass h = list.headers.Items[c];
                    int dot = h.Name.IndexOf('.');
                    string role = dot < 0 ? "F" : h.Name.Substring(0, dot);
                    SmRecordClass r;
                    if (!byRole.TryGetValue(role, out r)) byRole[role] = r = new SmRecordClass();
                    string name = h.Name.Substring(dot + 1);
                    r.AddHeader(name, h.Size, h.DataType);
                    r.set_Value(name, rec.values[c]);
                }
                foreach (KeyValuePair<string, SmRecordClass> p in byRole)
                    if (p.Value.Headers.HeaderExists("CLASS_ID")) composite.AddObjectByRole(new SmObjectClass(this, p.Value), p.Key);
                result.Add(composite);
            }
            result.data = list;
            return result;
        }

        /// <summary>The values of a look-up class: its stored objects; the default is the one with TDM_DEFAULT set.</summary>
        public ISmLookUpObjects GetLookUpList(short classId)
        {
            SmLookUpObjectsClass list = new SmLookUpObjectsClass();
            foreach (SmRecordClass r in Table(classId).Values) list.Add(new SmLookUpObjectClass(new SmObjectClass(this, r.Copy())));
            return list;
        }

        public ISmClassReferenceObjects GetSmClassReferenceList(short classId, int projectionId)
        {
            SmClassReferenceObjectsClass list = new SmClassReferenceObjectsClass();
            foreach (SmRecordClass r in Table(classId).Values) list.Add(new SmClassReferenceObjectClass(new SmObjectClass(this, r.Copy())));
            return list;
        }

        public ISmClassReferenceObject GetSmClassReferenceObject(short classId, int objectId, int projectionId)
        {
            ISmObject o = RetrieveObject(classId, objectId);
            return o == null ? null : new SmClassReferenceObjectClass(o);
        }

        public ISmClasses GetPossibleLinkClassesForObject(ISmObject smObject, LinkQueryDirectionEnum direction)
        {
            SmClassClass c = Meta.Find(smObject.ClassId);
            return Meta.Classes(l => l.FromClassId != 0 && (Ends(l, c, direction)));
        }

        public ISmClasses GetPossibleLinkedClasses(ISmObject smObject, short linkClassId, LinkQueryDirectionEnum direction)
        {
            SmClassClass l = Meta.Find(linkClassId);
            if (l == null) return Meta.NewSmClasses();
            short other = direction == LinkQueryDirectionEnum.lqdRelatedToChild ? l.FromClassId : l.ToClassId;
            return Meta.Classes(c => c.ClassId == other || c.ChildOf(other));
        }

        static bool Ends(SmClassClass link, SmClassClass c, LinkQueryDirectionEnum direction)
        {
            bool from = c.ClassId == link.FromClassId || c.ChildOf(link.FromClassId);
            bool to = c.ClassId == link.ToClassId || c.ChildOf(link.ToClassId);
            return direction == LinkQueryDirectionEnum.lqdChildren ? from : direction == LinkQueryDirectionEnum.lqdRelatedToChild ? to : from || to;
        }

        public ISmObject RetrieveOneLevelLink(short linkClassId, short classId1, int objectId1, short classId2, int objectId2)
        {
            SmRecordClass r = Links(linkClassId).FirstOrDefault(l => l.get_ValueAsInteger("CLASS_ID1") == classId1 && l.get_ValueAsInteger("OBJECT_ID1") == objectId1
                && l.get_ValueAsInteger("CLASS_ID2") == classId2 && l.get_ValueAsInteger("OBJECT_ID2") == objectId2);
            return r == null ? null : new SmObjectClass(this, r.Copy());
        }

        internal IEnumerable<SmRecordClass> Links(short linkClassId) { return Extent(linkClassId); }

        /// <summary>Revision families: (class, object) to the first revision's object id.</summary>
        Dictionary<Tuple<short, int>, int> families { get { return contents.Families; } }
        /// <summary>Makes the (stored) object next a later revision of previous (host side).</summary>
        public void AddRevision(ISmObject previous, ISmObject next)
        {
            families[Tuple.Create(next.ClassId, next.ObjectId)] = Family(previous.ClassId, previous.ObjectId);
        }
        int Family(short classId, int objectId) { int f; return families.TryGetValue(Tuple.Create(classId, objectId), out f) ? f : objectId; }
        /// <summary>The stored revisions of the object's family, latest (highest object id) first.</summary>
        internal List<ISmObject> Revisions(short classId, int objectId)
        {
            int family = Family(classId, objectId);
            return Table(classId).Keys.Where(id => Family(classId, id) == family).OrderByDescending(id => id).Select(id => RetrieveObject(classId, id)).ToList();
        }

        internal void Insert(SmObjectClass o)
        {
            if (o.ObjectId <= 0)
            {
                o.record.set_Value("OBJECT_ID", ++lastObjectId);
                // a new object's creator is the session's user, where its class keeps one (USER_OBJECT_ID)
                ISmClass c = Meta.Find(o.ClassId);
                if (c != null && c.Attributes.ItemByName("USER_OBJECT_ID") != null && Convert.ToString(o.record.headers.HeaderExists("USER_OBJECT_ID") ? o.record.get_Value("USER_OBJECT_ID") : null) == "")
                {
                    o.record.AddHeader("USER_OBJECT_ID", 4, SmDataTypesEnum.SM_DATATYPE_INTEGER);
                    o.record.set_Value("USER_OBJECT_ID", session.UserMetaInfoObject.UserId);
                }
            }
            else lastObjectId = Math.Max(lastObjectId, o.ObjectId);
            Table(o.ClassId)[o.ObjectId] = o.record.Copy();
        }

        internal void Update(SmObjectClass o)
        {
            SmRecordClass stored = Stored(o.ClassId, o.ObjectId);
            if (stored == null) throw new COMException("Object " + o.ClassId + "/" + o.ObjectId + " does not exist", unchecked((int)0x80004005));
            foreach (SmHeaderClass h in o.record.headers.Items)
            {
                stored.AddHeader(h.Name, h.Size, h.DataType);
                stored.set_Value(h.Name, o.record.get_Value(h.Name));
            }
        }

        internal void Delete(SmObjectClass o)
        {
            if (!Table(o.ClassId).Remove(o.ObjectId)) throw new COMException("Object " + o.ClassId + "/" + o.ObjectId + " does not exist", unchecked((int)0x80004005));
        }
    }

    public interface ISmObject
    {
        short ClassId { get; }
        int ObjectId { get; set; }
        SmRecord Data { get; }
        ISmClass SmClass { get; }
        ISmObjectStore ObjectStore { get; }
        ISmClassAttributes Attributes { get; }
        ISmSupportedClassMechanisms OptionalClassMechanisms { get; }
        object get_Value(string name);
        void set_Value(string name, object value);
        void AddAttributes(string names);
        void AddAllAttributes();
        void FillDefaults();
        ISmObject Clone();
        void Retrieve();
        void RetrieveAttributes();
        void Refresh();
        void InsertEx(ISmBehavior behavior);
        void UpdateEx(ISmBehavior behavior);
        void UpdateEx2(ISmBehavior behavior);
        void DeleteEx(ISmBehavior behavior);
        string PrimaryAttributesAsString(string separator);
        string RetrieveDisplayValue(string name, int projectionId);
        ISmObject RetrieveLastRevisionObject(RevisionFilterEnum filter);
        ISmObjects RetrieveAllRevisionsSortedByHistory(object queryDefinition);
        ISmObjects RetrieveRelations(ISmQueryDefinition queryDefinition);
        ISmObjects RetrieveRelationsEx(ISmQueryDefinition queryDefinition, ISmBehavior behavior);
        ISmCompositeObjects RetrieveRelationsAndLinks(ISmQueryDefinition queryDefinition);
        ISmCompositeObjects RetrieveChildrenAndLinks(ISmQueryDefinition queryDefinition);
        ISmCompositeObjects RetrieveChildrenAndLinksEx(ISmQueryDefinition queryDefinition, ISmBehavior behavior);
        ISmCompositeObjects RetrieveRelationsAndLinksEx(ISmQueryDefinition queryDefinition, ISmBehavior behavior);
        object this[string name] { get; set; }
    }

    /// <summary>Implemented by lists that the client's grids show: their objects, and those with their links.</summary>
    public interface ISmObjectsForGUI
    {
        ISmMultiObjects GetObjectsForGUI();
        ISmMultiCompositeObjects GetLinkedObjectsForGUI();
    }

    public interface ISmObjectForGUI { ISmCompositeObject LinkedObjectForGUI { get; } }

    /// <summary>An object: its record, saved to and read from the session's store.</summary>
    public class SmObjectClass : ISmObject, ISmObjectForGUI
    {
        internal readonly SmObjectStoreClass store;
        internal SmRecordClass record;
        internal SmObjectClass(SmObjectStoreClass store, SmRecordClass record) { this.store = store; this.record = record; }

        public short ClassId { get { return record.get_ValueAsSmallInt("CLASS_ID"); } }
        public int ObjectId { get { return record.get_ValueAsInteger("OBJECT_ID"); } set { record.set_Value("OBJECT_ID", value); } }
        public SmRecord Data { get { return record; } }
        public ISmClass SmClass { get { return store.Meta.Find(ClassId); } }
        public ISmObjectStore ObjectStore { get { return store; } }
        public ISmClassAttributes Attributes { get { ISmClass c = SmClass; return c == null ? new SmClassAttributesClass() : c.Attributes; } }
        public ISmSupportedClassMechanisms OptionalClassMechanisms
        {
            get
            {
                SmSupportedClassMechanismsClass r = new SmSupportedClassMechanismsClass();
                SmClassClass c = (SmClassClass)SmClass;
                if (c != null) r.AddRange(store.Meta.ClassMechanisms.Where(m => c.Mechanisms.Contains(m.Id)));
                return r;
            }
        }
        /// <summary>The composite (this object under role "S", with its link under "L") the GUI shows for a linked object.</summary>
        public ISmCompositeObject LinkedObjectForGUI { get; set; }

        public object get_Value(string name) { return record.Headers.HeaderExists(name) ? record.get_Value(name) : null; }
        public void set_Value(string name, object value)
        {
            if (!record.Headers.HeaderExists(name))
            {
                ISmClassAttribute a = Attributes.ItemByName(name);
                record.AddHeader(name, a == null ? 0 : a.Size, a == null ? SmDataTypesEnum.SM_DT_STRING : a.AttributeType);
            }
            record.set_Value(name, value);
        }

        /// <summary>Adds the attributes named (separated by ';'), with their stored values.</summary>
        public void AddAttributes(string names)
        {
            SmRecordClass stored = store.Stored(ClassId, ObjectId);
            foreach (string n in names.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = n.Trim();
                if (record.Headers.HeaderExists(name)) continue;
                ISmClassAttribute a = Attributes.ItemByName(name);
                record.AddHeader(name, a == null ? 0 : a.Size, a == null ? SmDataTypesEnum.SM_DT_STRING : a.AttributeType);
                if (stored != null && stored.Headers.HeaderExists(name)) record.set_Value(name, stored.get_Value(name));
            }
        }

        public void AddAllAttributes() { AddAttributes(string.Join(";", ((SmClassAttributesClass)Attributes).Select(a => a.Name))); }
        public void FillDefaults() { AddAllAttributes(); }
        public ISmObject Clone() { return new SmObjectClass(store, record.Copy()) { LinkedObjectForGUI = LinkedObjectForGUI }; }

        /// <summary>Reads the stored values of the object's attributes again.</summary>
        public void Retrieve()
        {
            SmRecordClass stored = store.Stored(ClassId, ObjectId);
            if (stored == null) throw new COMException("Object " + ClassId + "/" + ObjectId + " does not exist", unchecked((int)0x80004005));
            foreach (SmHeaderClass h in stored.headers.Items)
            {
                record.AddHeader(h.Name, h.Size, h.DataType);
                record.set_Value(h.Name, stored.get_Value(h.Name));
            }
        }
        public void RetrieveAttributes() { Retrieve(); }
        public void Refresh() { Retrieve(); }

        public void InsertEx(ISmBehavior behavior) { store.Insert(this); }
        public void UpdateEx(ISmBehavior behavior) { store.Update(this); }
        public void UpdateEx2(ISmBehavior behavior) { store.Update(this); }
        public void DeleteEx(ISmBehavior behavior) { store.Delete(this); }

        public string PrimaryAttributesAsString(string separator)
        {
            ISmClass c = SmClass;
            if (c == null) return string.Empty;
            return string.Join(separator, ((SmClassAttributesClass)c.PrimaryIdentifier).Select(a => SmRecordListClass.AsString(get_Value(a.Name))));
        }

        /// <summary>The value as shown: for a reference, the primary attributes of the referenced object.</summary>
        public string RetrieveDisplayValue(string name, int projectionId)
        {
            ISmClassAttribute a = Attributes.ItemByName(name);
            object v = get_Value(name);
            if (a != null && a.ReferencedClassId != 0 && v != null && !(v is DBNull))
            {
                ISmObject r = store.RetrieveObject((short)a.ReferencedClassId, SmRecordListClass.AsInt(v));
                if (r != null) return r.PrimaryAttributesAsString(" ");
            }
            return SmRecordListClass.AsString(v);
        }

        /// <summary>The latest stored revision of the object (the object itself when the host made no other revisions of it).</summary>
        public ISmObject RetrieveLastRevisionObject(RevisionFilterEnum filter) { return store.Revisions(ClassId, ObjectId).FirstOrDefault(); }
        /// <summary>All stored revisions, latest first.</summary>
        public ISmObjects RetrieveAllRevisionsSortedByHistory(object queryDefinition)
        {
            SmObjectsClass r = new SmObjectsClass();
            foreach (ISmObject o in store.Revisions(ClassId, ObjectId)) r.Add(o);
            return r;
        }

        public ISmObjects RetrieveRelations(ISmQueryDefinition queryDefinition)
        {
            SmObjectsClass objects = new SmObjectsClass();
            foreach (ISmCompositeObject c in RunLinks(queryDefinition, true).items)
            {
                ISmObject o = c.ItemByRole("S");
                if (o != null && objects.GetObjectIndex(o.ClassId, o.ObjectId) < 0) objects.Add(o);
            }
            return objects;
        }
        public ISmObjects RetrieveRelationsEx(ISmQueryDefinition queryDefinition, ISmBehavior behavior) { return RetrieveRelations(queryDefinition); }
        public ISmCompositeObjects RetrieveRelationsAndLinks(ISmQueryDefinition queryDefinition) { return RunLinks(queryDefinition, true); }
        public ISmCompositeObjects RetrieveChildrenAndLinks(ISmQueryDefinition queryDefinition) { return RunLinks(queryDefinition, false); }
        public ISmCompositeObjects RetrieveChildrenAndLinksEx(ISmQueryDefinition queryDefinition, ISmBehavior behavior) { return RunLinks(queryDefinition, false); }
        public ISmCompositeObjects RetrieveRelationsAndLinksEx(ISmQueryDefinition queryDefinition, ISmBehavior behavior) { return RunLinks(queryDefinition, true); }
        public object this[string name] { get { return get_Value(name); } set { set_Value(name, value); } }

        /// <summary>
        /// The links from this object (relations: in the query's direction) with the objects at their other end.
        /// With no roles given, the links of the class's default hierarchical link class. Each composite names
        /// the link by its class id and the other object by the link class's class at that end ("L"/"S" also
        /// find them); the Data columns carry those class ids ("110.TDM_QUANTITY").
        /// </summary>
        SmCompositeObjectsClass RunLinks(ISmQueryDefinition queryDefinition, bool relations)
        {
            SmQueryDefinitionClass q = (SmQueryDefinitionClass)(queryDefinition ?? new SmQueryDefinitionClass());
            LinkQueryDirectionEnum direction = relations ? q.LinkQueryDirection : LinkQueryDirectionEnum.lqdChildren;
            short? defaultLink = null;
            if (q.Roles.Count == 0)
                for (SmClassClass c = store.Meta.Find(ClassId); c != null && !defaultLink.HasValue; c = store.Meta.Find(c.SuperClassId))
                    if (c.DefaultHierachicalClassId != 0) defaultLink = c.DefaultHierachicalClassId;
            SmCompositeObjectsClass r = (SmCompositeObjectsClass)store.CompositeObjectsFromData(SmQueryClass.RunFrom(store, q, this, direction, defaultLink), true);
            foreach (SmCompositeObjectClass c in r.items)
            {
                ISmObject l = c.ItemByRole("L"), o = c.ItemByRole("S");
                if (l == null) continue;
                SmClassClass lc = store.Meta.Find(l.ClassId);
                short end = o == null || lc == null ? (short)0 : System.Convert.ToInt32(l.get_Value("OBJECT_ID2")) == o.ObjectId ? lc.ToClassId : lc.FromClassId;
                for (int i = 0; i < c.items.Count; i++)
                {
                    string role = c.items[i].Key, name = role == "L" ? l.ClassId.ToString() : role == "S" ? (end != 0 ? end : o.ClassId).ToString() : role;
                    c.aliases[role] = c.items[i].Value;
                    c.items[i] = new KeyValuePair<string, ISmObject>(name, c.items[i].Value);
                }
            }
            r.data = null;
            return r;
        }
    }

    public interface ISmObjects
    {
        int Count { get; }
        ISmObject this[int index] { get; }
        short ClassId { get; }
        ISmClass SmClass { get; }
        SmRecordList Data { get; }
        void Add(ISmObject smObject);
        void Remove(int index);
        int IndexOf(ISmObject smObject);
        int GetObjectIndex(short classId, int objectId);
        void AddAttributes(string names);
        void Refresh();
    }

    public class SmObjectsClass : ISmObjects, System.Collections.IEnumerable
    {
        internal readonly List<ISmObject> items = new List<ISmObject>();
        public int Count { get { return items.Count; } }
        public ISmObject this[int index] { get { return items[index]; } }
        public short ClassId { get { return items.Count == 0 ? (short)0 : items[0].ClassId; } }
        public ISmClass SmClass { get { return items.Count == 0 ? null : items[0].SmClass; } }
        /// <summary>The objects' records as one list.</summary>
        public SmRecordList Data
        {
            get
            {
                SmRecordListClass list = new SmRecordListClass();
                foreach (ISmObject o in items) list.CatSmRecord(o.Data);
                return list;
            }
        }
        public void Add(ISmObject smObject) { items.Add(smObject); }
        public void Remove(int index) { items.RemoveAt(index); }
        public int IndexOf(ISmObject smObject) { return GetObjectIndex(smObject.ClassId, smObject.ObjectId); }
        public int GetObjectIndex(short classId, int objectId) { return items.FindIndex(o => o.ClassId == classId && o.ObjectId == objectId); }
        public void AddAttributes(string names) { foreach (ISmObject o in items) o.AddAttributes(names); }
        public void Refresh() { foreach (ISmObject o in items) o.Refresh(); }
        public System.Collections.IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public interface ISmMultiObjects
    {
        int Count { get; }
        ISmObjects this[int index] { get; }
        void Add(string key, ISmObjects objects);
        void AddObject(string key, ISmObject smObject);
        ISmObjects ItemByClassId(short classId);
    }

    /// <summary>Object lists by key (usually the class id as text).</summary>
    public class SmMultiObjectsClass : ISmMultiObjects
    {
        readonly List<KeyValuePair<string, ISmObjects>> items = new List<KeyValuePair<string, ISmObjects>>();
        public int Count { get { return items.Count; } }
        public ISmObjects this[int index] { get { return items[index].Value; } }
        /// <summary>The objects of that class (or a sub class) over all the lists.</summary>
        public ISmObjects ItemByClassId(short classId)
        {
            SmObjectsClass r = new SmObjectsClass();
            foreach (KeyValuePair<string, ISmObjects> p in items)
                for (int i = 0; i < p.Value.Count; i++)
                {
                    ISmObject o = p.Value[i];
                    if (o.ClassId == classId || (o.SmClass != null && o.SmClass.ChildOf(classId))) r.Add(o);
                }
            return r;
        }
        public void Add(string key, ISmObjects objects) { items.Add(new KeyValuePair<string, ISmObjects>(key, objects)); }
        public void AddObject(string key, ISmObject smObject)
        {
            int i = items.FindIndex(p => p.Key == key);
            if (i < 0) { Add(key, new SmObjectsClass()); i = items.Count - 1; }
            items[i].Value.Add(smObject);
        }
    }

    public interface ISmCompositeObject
    {
        int Count { get; }
        ISmObject ItemByIndex(int index);
        ISmObject ItemByClassId(short classId);
        ISmObject ItemByRole(string role);
        void AddObject(ISmObject smObject);
        void AddObjectByRole(ISmObject smObject, string role);
    }

    /// <summary>Objects that belong together (an object and its link), each under a role.</summary>
    public class SmCompositeObjectClass : ISmCompositeObject
    {
        internal readonly List<KeyValuePair<string, ISmObject>> items = new List<KeyValuePair<string, ISmObject>>();
        /// <summary>Other role names of the items (a link query's "L" and "S").</summary>
        internal readonly Dictionary<string, ISmObject> aliases = new Dictionary<string, ISmObject>();
        public int Count { get { return items.Count; } }
        public ISmObject ItemByIndex(int index) { return items[index].Value; }
        public ISmObject ItemByClassId(short classId)
        {
            foreach (KeyValuePair<string, ISmObject> p in items)
                if (p.Value.ClassId == classId || (p.Value.SmClass != null && p.Value.SmClass.ChildOf(classId))) return p.Value;
            return null;
        }
        public ISmObject ItemByRole(string role)
        {
            ISmObject o;
            return items.Where(p => p.Key == role).Select(p => p.Value).FirstOrDefault() ?? (aliases.TryGetValue(role, out o) ? o : null);
        }
        public void AddObject(ISmObject smObject) { AddObjectByRole(smObject, smObject.ClassId.ToString()); }
        public void AddObjectByRole(ISmObject smObject, string role) { items.Add(new KeyValuePair<string, ISmObject>(role, smObject)); }
    }

    public interface ISmCompositeObjects
    {
        int Count { get; }
        ISmCompositeObject this[int index] { get; }
        SmRecordList Data { get; }
        short get_ClassId(int position);
        void Add(ISmCompositeObject composite);
        ISmObjects ObjectsByClassId(short classId);
        ISmObjects ObjectsByRole(string role);
        ISmCompositeObjects Clone();
    }

    public class SmCompositeObjectsClass : ISmCompositeObjects
    {
        internal readonly List<ISmCompositeObject> items = new List<ISmCompositeObject>();
        internal SmRecordListClass data;
        public int Count { get { return items.Count; } }
        public ISmCompositeObject this[int index] { get { return items[index]; } }
        /// <summary>The records the composites were read from, role-prefixed ("L.OBJECT_ID1").</summary>
        public SmRecordList Data
        {
            get
            {
                if (data != null) return data;
                SmRecordListClass list = new SmRecordListClass();
                foreach (SmCompositeObjectClass c in items)
                {
                    SmRecordClass rec = new SmRecordClass();
                    foreach (KeyValuePair<string, ISmObject> p in c.items)
                    {
                        SmRecordClass r = (SmRecordClass)p.Value.Data;
                        foreach (SmHeaderClass h in r.headers.Items)
                        {
                            rec.AddHeader(p.Key + "." + h.Name, h.Size, h.DataType);
                            rec.set_Value(p.Key + "." + h.Name, r.get_Value(h.Name));
                        }
                    }
                    list.CatSmRecord(rec);
                }
                return list;
            }
        }
        /// <summary>The class of the objects at that position of the composites.</summary>
        public short get_ClassId(int position) { return items.Count == 0 ? (short)0 : items[0].ItemByIndex(position).ClassId; }
        public void Add(ISmCompositeObject composite) { items.Add(composite); data = null; }
        public ISmObjects ObjectsByClassId(short classId)
        {
            SmObjectsClass r = new SmObjectsClass();
            foreach (ISmCompositeObject c in items)
            {
                ISmObject o = c.ItemByClassId(classId);
                if (o != null) r.Add(o);
            }
            return r;
        }
        public ISmObjects ObjectsByRole(string role)
        {
            SmObjectsClass r = new SmObjectsClass();
            foreach (ISmCompositeObject c in items) { ISmObject o = c.ItemByRole(role); if (o != null) r.Add(o); }
            return r;
        }
        public ISmCompositeObjects Clone()
        {
            SmCompositeObjectsClass r = new SmCompositeObjectsClass();
            r.items.AddRange(items);
            r.data = data;
            return r;
        }
    }

    public interface ISmMultiCompositeObjects
    {
        int Count { get; }
        ISmCompositeObjects this[int index] { get; }
        void AddCompositeObject(string key, ISmCompositeObject composite);
    }

    public class SmMultiCompositeObjectsClass : ISmMultiCompositeObjects
    {
        readonly List<KeyValuePair<string, SmCompositeObjectsClass>> items = new List<KeyValuePair<string, SmCompositeObjectsClass>>();
        public int Count { get { return items.Count; } }
        public ISmCompositeObjects this[int index] { get { return items[index].Value; } }
        public void AddCompositeObject(string key, ISmCompositeObject composite)
        {
            int i = items.FindIndex(p => p.Key == key);
            if (i < 0) { items.Add(new KeyValuePair<string, SmCompositeObjectsClass>(key, new SmCompositeObjectsClass())); i = items.Count - 1; }
            items[i].Value.Add(composite);
        }
    }

    public interface ISmSequence
    {
        string Name { get; }
        int IncrementGlobal();
    }

    public class SmSequenceClass : ISmSequence
    {
        public string Name { get; set; }
        public int Value { get; set; }
        public int IncrementGlobal() { return ++Value; }
    }

    public interface ISmSequences
    {
        int Count { get; }
        ISmSequence this[int index] { get; }
        ISmSequence get_ItemByName(string name);
        ISmSequence get_ItemByAttribute(ISmClassAttribute attribute);
    }

    public interface ISmRawSequences { int Count { get; } ISmSequence this[int index] { get; } }

    public class SmSequencesClass : List<ISmSequence>, ISmSequences, ISmRawSequences
    {
        /// <summary>The sequence that numbers an attribute, by attribute name.</summary>
        public readonly Dictionary<string, string> ByAttribute = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public ISmSequence get_ItemByAttribute(ISmClassAttribute attribute) { string n; return ByAttribute.TryGetValue(attribute.Name, out n) ? get_ItemByName(n) : null; }
        public ISmSequence get_ItemByName(string name) { return Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
    }

    public interface ISmSupportedClassMechanisms { int Count { get; } ISmClassMechanism this[int index] { get; } }
    public class SmSupportedClassMechanismsClass : List<ISmClassMechanism>, ISmSupportedClassMechanisms { }

    public interface ISmLookUpObject { int Id { get; } string Name { get; } ISmObject SmObject { get; } bool IsDefault { get; } }

    public class SmLookUpObjectClass : ISmLookUpObject
    {
        public SmLookUpObjectClass(ISmObject smObject) { SmObject = smObject; }
        public ISmObject SmObject { get; }
        public int Id { get { return SmObject.ObjectId; } }
        public string Name { get { return SmRecordListClass.AsString(SmObject.get_Value("TDM_NAME")); } }
        public bool IsDefault { get { return SmRecordListClass.AsInt(SmObject.get_Value("TDM_DEFAULT")) != 0; } }
    }

    public interface ISmLookUpObjects { int Count { get; } ISmLookUpObject this[int index] { get; } ISmLookUpObject DefaultObject { get; } }

    public class SmLookUpObjectsClass : List<ISmLookUpObject>, ISmLookUpObjects
    {
        public ISmLookUpObject DefaultObject { get { return Find(o => o.IsDefault); } }
    }

    public interface ISmClassReferenceObject { int ID { get; } string DisplayValue { get; } ISmObject SmObject { get; } }

    /// <summary>A referable object of a class, shown by its primary attributes.</summary>
    public class SmClassReferenceObjectClass : ISmClassReferenceObject
    {
        public SmClassReferenceObjectClass(ISmObject smObject) { SmObject = smObject; }
        public ISmObject SmObject { get; }
        public int ID { get { return SmObject.ObjectId; } }
        public string DisplayValue { get { return SmObject.PrimaryAttributesAsString(" "); } }
    }

    public interface ISmClassReferenceObjects { int Count { get; } ISmClassReferenceObject this[int index] { get; } }
    public class SmClassReferenceObjectsClass : List<ISmClassReferenceObject>, ISmClassReferenceObjects { }
}
