// Stand-in for the PLM client (SmApplic COM server): the data model (classes, attributes, class
// mechanisms, operations, sequences) and the logged-in user, as the host defines them in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Interop.JalvoVan.SmApplic
{
    /// <summary>A parameterized property of the type library, read as Name[key].</summary>
    public class SmIndex<TKey, TValue>
    {
        readonly Func<TKey, TValue> get;
        public SmIndex(Func<TKey, TValue> get) { this.get = get; }
        public TValue this[TKey key] { get { return get(key); } }
    }

    public interface ISmClassAttribute
    {
        string Name { get; }
        string ExternalName { get; }
        SmDataTypesEnum AttributeType { get; }
        int Size { get; }
        int ReferencedClassId { get; }
        ISmProjection ReferencedProjection { get; }
        bool Service { get; }
        bool Mandatory { get; }
        ISmClass SmClass { get; }
    }

    public class SmClassAttributeClass : ISmClassAttribute
    {
        public string Name { get; set; }
        public string ExternalName { get; set; }
        public SmDataTypesEnum AttributeType { get; set; }
        public int Size { get; set; }
        public int ReferencedClassId { get; set; }
        public ISmProjection ReferencedProjection { get; set; }
        public bool Service { get; set; }
        public bool Mandatory { get; set; }
        /// <summary>The class that defines the attribute (set when added to its Specific list).</summary>
        public ISmClass SmClass { get; set; }
    }

    public interface ISmProjection { int Id { get; } }
    public class SmProjectionClass : ISmProjection { public int Id { get; set; } }

    public interface ISmClassAttributes
    {
        int Count { get; }
        ISmClassAttribute this[int index] { get; }
        /// <summary>The attribute of that name (as ItemByName).</summary>
        ISmClassAttribute this[string name] { get; }
        ISmClassAttribute ItemByName(string name);
        int IndexOf(ISmClassAttribute attribute);
    }

    public class SmClassAttributesClass : List<ISmClassAttribute>, ISmClassAttributes
    {
        internal SmClassClass owner;
        public SmClassAttributesClass() { }
        /// <summary>Adds the attribute; a class's own list makes the class its owner.</summary>
        public new void Add(ISmClassAttribute attribute)
        {
            SmClassAttributeClass a = attribute as SmClassAttributeClass;
            if (owner != null && a != null && a.SmClass == null) a.SmClass = owner;
            base.Add(attribute);
        }
        public SmClassAttributesClass(IEnumerable<ISmClassAttribute> items) : base(items) { }
        public ISmClassAttribute ItemByName(string name)
        {
            return Find(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
        }
        public ISmClassAttribute this[string name] { get { return ItemByName(name); } }
    }

    public interface ISmRawClass { SmRecord Data { get; } }

    public interface ISmGeneralLinks { ISmClasses GetLinkClasses(int classId); ISmClasses GetRelatedClasses(int linkClassId); ISmClasses Classes { get; } }
    public interface ISmObjectTree { ISmClasses GetChildClasses(int linkClassId); }

    public interface ISmClass
    {
        short ClassId { get; }
        string Name { get; }
        string ExternalName { get; }
        string TableName { get; }
        ClassTypeEnum ClassType { get; }
        short SuperClassId { get; }
        short ParentClass { get; }
        bool HasChildren { get; }
        ISmClasses AllChildClasses { get; }
        ISmClasses DirectChildClasses { get; }
        ISmClasses LeafClasses { get; }
        ISmClassAttributes Attributes { get; }
        ISmClassAttributes SpecificAttributes { get; }
        ISmClassAttributes PrimaryIdentifier { get; }
        ISmClassAttributes DefaultDisplayAttributes { get; }
        short DefaultHierachicalClassId { get; }
        bool IsService { get; }
        bool FileManaged { get; }
        bool RevisionManaged { get; }
        ISmGeneralLinks GeneralLinks { get; }
        ISmObjectTree ObjectTree { get; }
        bool AttributeExists(string name);
        ISmClassAttribute GetAttribute(string name, bool inherited);
        bool ChildOf(int classId);
        bool SubClassOf(int classId);
        bool ParentOf(int classId);
        bool MechanismManaged(int mechanismId);
        void GetIcons(out string smallIconUrl, out string largeIconUrl, out string thumbnailIconUrl);
    }

    /// <summary>
    /// A class of the data model. Its attributes are its own (SpecificAttributes) followed by those of
    /// its super classes. Links between classes are link classes whose objects carry
    /// CLASS_ID1/OBJECT_ID1 (parent) and CLASS_ID2/OBJECT_ID2 (child).
    /// </summary>
    public class SmClassClass : ISmClass, ISmRawClass, ISmGeneralLinks, ISmObjectTree
    {
        internal SmMetaInfoClass meta;
        public short ClassId { get; set; }
        public string Name { get; set; }
        public string ExternalName { get; set; }
        public string TableName { get; set; }
        public ClassTypeEnum ClassType { get; set; }
        public short SuperClassId { get; set; } = -32767;
        public short DefaultHierachicalClassId { get; set; }
        public bool IsService { get; set; }
        public bool FileManaged { get; set; }
        public bool RevisionManaged { get; set; }
        public string SmallIconUrl, LargeIconUrl, ThumbnailIconUrl;
        public readonly SmClassAttributesClass Specific = new SmClassAttributesClass();
        /// <summary>The attributes the client shows for the class's objects by default, as the host lists them.</summary>
        public readonly SmClassAttributesClass DefaultDisplay = new SmClassAttributesClass();
        public SmClassClass() { Specific.owner = this; }
        public ISmClassAttributes DefaultDisplayAttributes { get { return DefaultDisplay; } }
        public readonly List<string> PrimaryAttributeNames = new List<string>();
        public readonly List<int> Mechanisms = new List<int>();
        /// <summary>For a link class: the classes it links from (CLASS_ID1) and to (CLASS_ID2).</summary>
        public short FromClassId, ToClassId;
        public SmRecord Data { get; } = new SmRecordClass();

        /// <summary>The super class's id.</summary>
        public short ParentClass { get { return SuperClassId; } }
        public bool HasChildren { get { return meta.classes.Values.Any(c => c.SuperClassId == ClassId); } }
        public ISmClasses AllChildClasses { get { return meta.Classes(c => c.ChildOf(ClassId)); } }
        public ISmClasses DirectChildClasses { get { return meta.Classes(c => c.SuperClassId == ClassId); } }
        public ISmClasses LeafClasses { get { return meta.Classes(c => (c.ClassId == ClassId || c.ChildOf(ClassId)) && !c.HasChildren); } }
        public ISmClassAttributes SpecificAttributes { get { return Specific; } }
        public ISmClassAttributes Attributes
        {
            get
            {
                SmClassAttributesClass all = new SmClassAttributesClass(Specific);
                SmClassClass parent = meta.Find(SuperClassId);
                if (parent != null)
                    foreach (ISmClassAttribute a in (SmClassAttributesClass)parent.Attributes)
                        if (all.ItemByName(a.Name) == null) all.Add(a);
                return all;
            }
        }
        public ISmClassAttributes PrimaryIdentifier
        {
            get { return new SmClassAttributesClass(PrimaryAttributeNames.Select(n => Attributes.ItemByName(n)).Where(a => a != null)); }
        }
        public ISmGeneralLinks GeneralLinks { get { return this; } }
        public ISmObjectTree ObjectTree { get { return this; } }
        /// <summary>The link classes that link this class (or a super class) with classId, at either end.</summary>
        public ISmClasses GetLinkClasses(int classId)
        {
            return meta.Classes(c => c.FromClassId != 0 && (Related(c.FromClassId, ClassId) && Related(c.ToClassId, (short)classId)
                || Related(c.ToClassId, ClassId) && Related(c.FromClassId, (short)classId)));
        }
        /// <summary>The classes the link class links this class with (at its other end).</summary>
        public ISmClasses GetRelatedClasses(int linkClassId)
        {
            SmClassClass link = meta.Find((short)linkClassId);
            if (link == null) return meta.NewSmClasses();
            short other = Related(link.FromClassId, ClassId) ? link.ToClassId : link.FromClassId;
            return meta.Classes(c => c.ClassId == other);
        }
        public ISmClasses Classes { get { return meta.Classes(c => c.FromClassId != 0 && Related(c.FromClassId, ClassId)); } }
        /// <summary>The classes that the link class links this class to.</summary>
        public ISmClasses GetChildClasses(int linkClassId)
        {
            SmClassClass link = meta.Find((short)linkClassId);
            return link == null ? meta.NewSmClasses() : meta.Classes(c => c.ClassId == link.ToClassId || c.ChildOf(link.ToClassId));
        }
        bool Related(short linkEnd, short classId) { return linkEnd == classId || ChildOf(classId, linkEnd); }
        bool ChildOf(short classId, short ancestor) { SmClassClass c = meta.Find(classId); return c != null && c.ChildOf(ancestor); }

        public bool AttributeExists(string name) { return Attributes.ItemByName(name) != null; }
        public ISmClassAttribute GetAttribute(string name, bool inherited) { return (inherited ? Attributes : Specific).ItemByName(name); }
        public bool ChildOf(int classId)
        {
            for (SmClassClass c = meta.Find(SuperClassId); c != null; c = meta.Find(c.SuperClassId))
                if (c.ClassId == classId) return true;
            return false;
        }
        public bool SubClassOf(int classId) { return ChildOf(classId); }
        public bool ParentOf(int classId) { SmClassClass c = meta.Find((short)classId); return c != null && c.ChildOf(ClassId); }
        public bool MechanismManaged(int mechanismId) { return Mechanisms.Contains(mechanismId); }
        public void GetIcons(out string smallIconUrl, out string largeIconUrl, out string thumbnailIconUrl)
        {
            smallIconUrl = SmallIconUrl; largeIconUrl = LargeIconUrl; thumbnailIconUrl = ThumbnailIconUrl;
        }

        /// <summary>Adds an attribute of this class (host side).</summary>
        public SmClassAttributeClass AddAttribute(string name, SmDataTypesEnum type, int size)
        {
            SmClassAttributeClass a = new SmClassAttributeClass { Name = name, ExternalName = name, AttributeType = type, Size = size };
            Specific.Add(a);
            return a;
        }
    }

    public interface ISmClasses
    {
        int Count { get; }
        ISmClass this[int index] { get; }
        ISmClass ItemByClassId(short classId);
        void Add(short classId);
        void AddClass(int classId);
        void Remove(int index);
        ISmClass GetCommonParentClass();
    }

    public class SmClassesClass : ISmClasses
    {
        internal SmMetaInfoClass meta;
        internal readonly List<ISmClass> items = new List<ISmClass>();
        public int Count { get { return items.Count; } }
        public ISmClass this[int index] { get { return items[index]; } }
        public ISmClass ItemByClassId(short classId) { return items.Find(c => c.ClassId == classId); }
        public void Add(short classId) { AddClass(classId); }
        public void AddClass(int classId)
        {
            SmClassClass c = meta.Find((short)classId);
            if (c != null && ItemByClassId(c.ClassId) == null) items.Add(c);
        }
        public void Remove(int index) { items.RemoveAt(index); }
        /// <summary>The nearest class that all the classes are or descend from.</summary>
        public ISmClass GetCommonParentClass()
        {
            if (items.Count == 0) return null;
            for (ISmClass c = items[0]; c != null; c = meta.Find(c.SuperClassId))
                if (items.All(i => i.ClassId == c.ClassId || i.ChildOf(c.ClassId))) return c;
            return null;
        }
    }

    public interface ISmClassMechanism
    {
        int Id { get; }
        string Name { get; }
        SmRecord Data { get; }
        ISmClasses SupportedClasses { get; }
    }

    public interface ISmRawClassMechanism { SmRecord Data { get; } }
    public interface ISmDatabaseMechanism { int Id { get; } string Name { get; } }

    public class SmClassMechanismClass : ISmClassMechanism, ISmRawClassMechanism, ISmDatabaseMechanism
    {
        internal SmMetaInfoClass meta;
        public int Id { get; set; }
        public string Name { get; set; }
        public SmRecord Data { get; } = new SmRecordClass();
        public ISmClasses SupportedClasses { get { return meta.Classes(c => c.Mechanisms.Contains(Id)); } }
    }

    public interface ISmClassMechanisms
    {
        int Count { get; }
        ISmClassMechanism this[int index] { get; }
        ISmClassMechanism ItemByName(string name);
    }

    public class SmClassMechanismsClass : List<ISmClassMechanism>, ISmClassMechanisms
    {
        public SmClassMechanismsClass(IEnumerable<ISmClassMechanism> items) : base(items) { }
        public ISmClassMechanism ItemByName(string name) { return Find(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)); }
    }

    public class SmStdClassMechanismNames { public string RevisionControl { get; set; } = "Revision Control"; }

    public interface ISmOperation
    {
        short Id { get; }
        string Name { get; }
    }

    public class SmOperationClass : ISmOperation
    {
        short ISmOperation.Id { get { return (short)Id; } }
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>The classes the operation applies to; empty for all.</summary>
        public readonly List<short> ClassIds = new List<short>();
        /// <summary>The state object (class, id) an object reaches by this operation.</summary>
        public short TargetStateClassId;
        public int TargetStateObjectId;
        /// <summary>The class mechanism the operation belongs to; -1 for none.</summary>
        public int MechanismId = -1;
    }

    public interface ISmOperations
    {
        int Count { get; }
        ISmOperation this[int index] { get; }
        ISmOperation ItemByName(string name);
    }

    public class SmOperationsClass : List<ISmOperation>, ISmOperations
    {
        public SmOperationsClass(IEnumerable<ISmOperation> items) : base(items) { }
        public ISmOperation ItemByName(string name) { return Find(o => string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase)); }
    }

    public interface ISmMetaInfo
    {
        ISmClasses SmAllClasses { get; }
        short MainClassId { get; }
        ISmClassMechanisms AllClassMechanisms { get; }
        SmStdClassMechanismNames StdClassMechanismNames { get; }
        SmIndex<string, ISmClass> SmClassByName { get; }
        SmIndex<string, ISmClassMechanism> ClassMechanismByName { get; }
        SmIndex<string, ISmDatabaseMechanism> DatabaseMechanismByName { get; }
        SmIndex<string, ISmOperation> SmOperationByName { get; }
        ISmClass get_SmClass(short classId);
        ISmClass get_SmClass(int classId);
        ISmClass SmClass(short classId);
        ISmClass get_SmClassByName(string name);
        ISmClass get_SmClassByTableName(string tableName);
        ISmClass GetInternalSmClass(string tableName);
        ISmClasses NewSmClasses();
        ISmClasses GetSmClassesOfType(ClassTypeEnum type);
        bool IsClassInternal(short classId);
        ISmClassMechanism get_ClassMechanismByName(string name);
        ISmClassMechanism get_ClassMechanism(int id);
        ISmDatabaseMechanism get_DatabaseMechanismByName(string name);
        bool DatabaseMechanismManaged(string name);
        int MechanismId(string name);
        short get_MechanismId(string name);
        ISmOperation get_SmOperationByName(string name);
        ISmOperations get_OperationsForClass(short classId, bool all);
        ISmOperations get_OperationsForMechanism(short mechanismId, bool all);
        ISmObjects get_StatesForClass(short classId);
        ISmObjects get_StatesForMechanism(int mechanismId);
        ISmApplicationTools DefaultApplicationTools { get; }
        ISmIntegrationFileTypes SmIntegrationFileTypes { get; }
        ISmObjects SmIntegrations { get; }
    }

    public interface ISmRawMetaInfo
    {
        ISmClass get_SatelliteClassByCLB(short classId, int mechanismId);
        ISmObject GetStateByID(int stateId);
    }

    /// <summary>The data model the host defines with DefineClass, DefineMechanism and DefineOperation.</summary>
    public class SmMetaInfoClass : ISmMetaInfo, ISmRawMetaInfo
    {
        internal readonly SortedDictionary<short, SmClassClass> classes = new SortedDictionary<short, SmClassClass>();
        public readonly List<SmClassMechanismClass> ClassMechanisms = new List<SmClassMechanismClass>();
        public readonly List<SmClassMechanismClass> DatabaseMechanisms = new List<SmClassMechanismClass>();
        public readonly List<SmOperationClass> Operations = new List<SmOperationClass>();
        /// <summary>Satellite classes by (class, class mechanism).</summary>
        public readonly Dictionary<Tuple<short, int>, short> SatelliteClasses = new Dictionary<Tuple<short, int>, short>();
        public short MainClassId { get; set; }
        public SmStdClassMechanismNames StdClassMechanismNames { get; } = new SmStdClassMechanismNames();

        public SmClassClass DefineClass(short classId, string name, string tableName, ClassTypeEnum type, short superClassId = -32767)
        {
            SmClassClass c = new SmClassClass { meta = this, ClassId = classId, Name = name, ExternalName = name, TableName = tableName, ClassType = type, SuperClassId = superClassId };
            classes[classId] = c;
            return c;
        }

        public SmClassMechanismClass DefineMechanism(int id, string name, bool database = false)
        {
            SmClassMechanismClass m = new SmClassMechanismClass { meta = this, Id = id, Name = name };
            (database ? DatabaseMechanisms : ClassMechanisms).Add(m);
            return m;
        }

        public SmOperationClass DefineOperation(int id, string name)
        {
            SmOperationClass o = new SmOperationClass { Id = id, Name = name };
            Operations.Add(o);
            return o;
        }

        internal SmClassClass Find(short classId) { SmClassClass c; return classes.TryGetValue(classId, out c) ? c : null; }
        internal SmClassesClass Classes(Func<SmClassClass, bool> filter)
        {
            SmClassesClass r = (SmClassesClass)NewSmClasses();
            r.items.AddRange(classes.Values.Where(filter));
            return r;
        }

        public ISmClasses SmAllClasses { get { return Classes(c => true); } }
        public ISmClassMechanisms AllClassMechanisms { get { return new SmClassMechanismsClass(ClassMechanisms); } }
        public SmIndex<string, ISmClass> SmClassByName { get { return new SmIndex<string, ISmClass>(get_SmClassByName); } }
        public SmIndex<string, ISmClassMechanism> ClassMechanismByName { get { return new SmIndex<string, ISmClassMechanism>(get_ClassMechanismByName); } }
        public SmIndex<string, ISmDatabaseMechanism> DatabaseMechanismByName { get { return new SmIndex<string, ISmDatabaseMechanism>(get_DatabaseMechanismByName); } }
        public SmIndex<string, ISmOperation> SmOperationByName { get { return new SmIndex<string, ISmOperation>(get_SmOperationByName); } }

        public ISmClass get_SmClass(short classId) { return Find(classId); }
        public ISmClass get_SmClass(int classId) { return Find((short)classId); }
        public ISmClass SmClass(short classId) { return Find(classId); }
        public ISmClass get_SmClassByName(string name) { return classes.Values.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); }
        public ISmClass get_SmClassByTableName(string tableName) { return classes.Values.FirstOrDefault(c => string.Equals(c.TableName, tableName, StringComparison.OrdinalIgnoreCase)); }
        public ISmClass GetInternalSmClass(string tableName) { return get_SmClassByTableName(tableName); }
        public ISmClasses NewSmClasses() { return new SmClassesClass { meta = this }; }
        public ISmClasses GetSmClassesOfType(ClassTypeEnum type) { return Classes(c => c.ClassType == type); }
        public bool IsClassInternal(short classId)
        {
            SmClassClass c = Find(classId);
            return c != null && (c.ClassType == ClassTypeEnum.ClassType_InternalClass || c.ClassType == ClassTypeEnum.ClassType_InternalLookUp);
        }
        public ISmClassMechanism get_ClassMechanism(int id) { return ClassMechanisms.Find(m => m.Id == id); }
        public ISmClassMechanism get_ClassMechanismByName(string name) { return ClassMechanisms.Find(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)); }
        public ISmDatabaseMechanism get_DatabaseMechanismByName(string name) { return DatabaseMechanisms.Find(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)); }
        public bool DatabaseMechanismManaged(string name) { return get_DatabaseMechanismByName(name) != null; }
        public int MechanismId(string name) { ISmClassMechanism m = get_ClassMechanismByName(name); return m == null ? -1 : m.Id; }
        public short get_MechanismId(string name) { return (short)MechanismId(name); }
        public ISmOperation get_SmOperationByName(string name) { return Operations.Find(o => string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase)); }
        public ISmOperations get_OperationsForClass(short classId, bool all)
        {
            return new SmOperationsClass(Operations.Where(o => o.ClassIds.Count == 0 || o.ClassIds.Contains(classId)));
        }
        public ISmOperations get_OperationsForMechanism(short mechanismId, bool all)
        {
            return new SmOperationsClass(Operations.Where(o => o.MechanismId == mechanismId));
        }
        /// <summary>The state object of that id among the states the host lists; null if none.</summary>
        public ISmObject GetStateByID(int stateId)
        {
            return ClassStates.Values.Concat(MechanismStates.Values).SelectMany(l => l).FirstOrDefault(s => s.ObjectId == stateId);
        }
        /// <summary>The state objects of a class (or of a class mechanism), as the host lists them.</summary>
        public readonly Dictionary<short, List<ISmObject>> ClassStates = new Dictionary<short, List<ISmObject>>();
        public readonly Dictionary<int, List<ISmObject>> MechanismStates = new Dictionary<int, List<ISmObject>>();
        public readonly List<ISmObject> Integrations = new List<ISmObject>();
        public readonly SmApplicationToolsClass ApplicationTools = new SmApplicationToolsClass();
        public readonly SmIntegrationFileTypesClass IntegrationFileTypes = new SmIntegrationFileTypesClass();
        public ISmApplicationTools DefaultApplicationTools { get { return ApplicationTools; } }
        public ISmIntegrationFileTypes SmIntegrationFileTypes { get { return IntegrationFileTypes; } }
        public ISmObjects SmIntegrations { get { return ToObjects(Integrations); } }
        public ISmObjects get_StatesForClass(short classId) { List<ISmObject> l; return ToObjects(ClassStates.TryGetValue(classId, out l) ? l : null); }
        public ISmObjects get_StatesForMechanism(int mechanismId) { List<ISmObject> l; return ToObjects(MechanismStates.TryGetValue(mechanismId, out l) ? l : null); }
        static ISmObjects ToObjects(List<ISmObject> list)
        {
            SmObjectsClass r = new SmObjectsClass();
            if (list != null) foreach (ISmObject o in list) r.Add(o);
            return r;
        }

        public ISmClass get_SatelliteClassByCLB(short classId, int mechanismId)
        {
            short s;
            return SatelliteClasses.TryGetValue(Tuple.Create(classId, mechanismId), out s) ? Find(s) : null;
        }
    }

    public interface ISmUserMetaInfo
    {
        int UserId { get; }
        string UserLogin { get; }
        string UserPassword { get; }
        bool UserAdmin { get; }
        bool CheckAuthorizationOnClass(short classId);
        bool OperationAllowedForObject(ISmObject smObject, int operationId, bool showMessage);
    }

    /// <summary>The users the host defines; the one logged in and what it may do.</summary>
    public class SmUserMetaInfoClass : ISmUserMetaInfo
    {
        public class User { public int Id; public string Login, Password; public bool Admin; public readonly List<short> DeniedClasses = new List<short>(); public readonly List<int> DeniedOperations = new List<int>(); }
        public readonly List<User> Users = new List<User>();
        User current;
        public int UserId { get { return current == null ? 0 : current.Id; } }
        public string UserLogin { get { return current == null ? null : current.Login; } }
        public string UserPassword { get { return current == null ? null : current.Password; } }
        public bool UserAdmin { get { return current != null && current.Admin; } }
        internal bool LogIn(string login, string password)
        {
            current = Users.Find(u => string.Equals(u.Login, login, StringComparison.OrdinalIgnoreCase) && u.Password == password);
            return current != null;
        }
        internal void SetUser(int id) { current = Users.Find(u => u.Id == id); }
        public bool CheckAuthorizationOnClass(short classId) { return current != null && !current.DeniedClasses.Contains(classId); }
        public bool OperationAllowedForObject(ISmObject smObject, int operationId, bool showMessage)
        {
            return current != null && !current.DeniedOperations.Contains(operationId) && CheckAuthorizationOnClass(smObject.ClassId);
        }
    }

    public enum ApplicationToolTypeEnum
    {
        SmApplicationToolTypeOther = 0, SmApplicationToolTypeOfficeWord = 1, SmApplicationToolTypeOfficeExcel = 2,
        SmApplicationToolTypeOfficeAccess = 3, smApplicationToolTypeOfficePowerPoint = 4, SmApplicationToolTypeOfficeProject = 5,
    }

    public interface ISmApplicationTool
    {
        string FileType { get; }
        ApplicationToolTypeEnum ToolType { get; }
        object get_Value(string name);
    }

    public class SmApplicationToolClass : ISmApplicationTool
    {
        public string FileType { get; set; }
        public ApplicationToolTypeEnum ToolType { get; set; }
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public object get_Value(string name) { object v; return Values.TryGetValue(name, out v) ? v : null; }
    }

    public interface ISmApplicationTools { int Count { get; } ISmApplicationTool this[int index] { get; } }
    public class SmApplicationToolsClass : List<ISmApplicationTool>, ISmApplicationTools { }

    public interface ISmIntegrationFileTypes { int Count { get; } string this[int index] { get; } }
    public class SmIntegrationFileTypesClass : List<string>, ISmIntegrationFileTypes { }

    public enum SmObjectMechanismType { FileComponent = 1 }
    public enum SmLinkServices { srvCONTEXTUAL = 1, srvCAD_SCM = 2 }
}
