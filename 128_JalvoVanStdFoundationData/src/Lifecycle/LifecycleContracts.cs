using System.Collections;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Foundation.Data.Lifecycle
{
    /// <summary>
    /// The lifecycle operations of the PLM core.
    /// </summary>
    public enum LifecycleOperationCode
    {
        NoOperation,
        Inactivate
    }

    /// <summary>
    /// Whether an operation works on the part itself or along its structure.
    /// </summary>
    public enum LifecycleOperationDirection
    {
        PartOperation
    }

    public interface ILifecycleOperation
    {
        ILifecycleOperationCollection GetRelatedOperations();
        LifecycleOperationCode Code { get; }
        LifecycleOperationDirection Direction { get; }
        bool FileManaged { get; }
    }

    public interface ILifecycleOperationCollection : IEnumerable
    {
        void Add(LifecycleOperationCode code);
        bool Contains(LifecycleOperationCode code);
        int Count { get; }
    }

    public class LifecycleOperationCollection : ILifecycleOperationCollection
    {
        private readonly ArrayList codes = new ArrayList();

        public void Add(LifecycleOperationCode code) { codes.Add(code); }
        public bool Contains(LifecycleOperationCode code) { return codes.Contains(code); }
        public int Count { get { return codes.Count; } }
        public IEnumerator GetEnumerator() { return codes.GetEnumerator(); }
    }

    /// <summary>
    /// One attribute of a lifecycle task: its type, size (-1 when it has none) and default value.
    /// </summary>
    public class TaskAttrribute
    {
        private readonly string name;
        private readonly SmDataTypesEnum dataType;
        private readonly int size;
        private readonly object defaultValue;

        public TaskAttrribute(string name, SmDataTypesEnum dataType, int size, object defaultValue)
        {
            this.name = name;
            this.dataType = dataType;
            this.size = size;
            this.defaultValue = defaultValue;
        }

        public string Name { get { return name; } }
        public SmDataTypesEnum DataType { get { return dataType; } }
        public int Size { get { return size; } }
        public object DefaultValue { get { return defaultValue; } }
    }

    /// <summary>
    /// The attributes of a lifecycle task by name, in the order added.
    /// </summary>
    public class TaskAttrributesCollection : System.Collections.Specialized.NameObjectCollectionBase
    {
        public void AddTaskAttribute(string name, TaskAttrribute attribute)
        {
            BaseAdd(name, attribute);
        }

        public TaskAttrribute this[string name] { get { return (TaskAttrribute)BaseGet(name); } }
        public TaskAttrribute this[int index] { get { return (TaskAttrribute)BaseGet(index); } }
    }

    /// <summary>
    /// The attributes a lifecycle operation asks for before it runs; subclasses add their own in
    /// InitTaskAttrributes.
    /// </summary>
    public abstract class LifecycleOperationTaskAttributes
    {
        private readonly ISmSession session;
        private TaskAttrributesCollection attributes;

        protected LifecycleOperationTaskAttributes(ISmSession session)
        {
            this.session = session;
        }

        protected ISmSession SmSession { get { return session; } }

        public TaskAttrributesCollection Attributes
        {
            get
            {
                if (attributes == null)
                {
                    attributes = new TaskAttrributesCollection();
                    InitTaskAttrributes(attributes);
                }
                return attributes;
            }
        }

        protected virtual void InitTaskAttrributes(TaskAttrributesCollection attributes)
        {
        }
    }
}
