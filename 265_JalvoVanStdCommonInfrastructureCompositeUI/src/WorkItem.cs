// Replacement for the Composite UI block (the product's copy under its own names): the work item, a
// container of objects, services, commands and child work items, and the builder that creates its objects
// and fills what they ask for ([Dependency], [CreateNew], [ServiceDependency], [InjectionConstructor],
// [CommandHandler]).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JalvoVan.Std.Common.Infrastructure.CompositeUI.Commands;
using JalvoVan.Std.Common.Infrastructure.CompositeUI.SmartParts;
using JalvoVan.Std.Common.Infrastructure.ObjectBuilder;

namespace JalvoVan.Std.Common.Infrastructure.CompositeUI
{
    /// <summary>
    /// A container whose Items and SmartParts are two filtered views over one shared list, with
    /// services looked up along the Parent chain and commands that BuildUp wires to handler
    /// methods.
    /// </summary>
    public class WorkItem
    {
        /// <summary>
        /// Id and object pairs kept in insertion order; ids are unique across the whole list, not
        /// per view, because Register checks the unfiltered Contains.
        /// </summary>
        internal readonly List<KeyValuePair<string, object>> objects = new List<KeyValuePair<string, object>>();

        public WorkItem()
        {
            ID = Guid.NewGuid().ToString();
            Items = new ManagedObjectCollection<object>(this, o => true);
            // IsDefined with inherit set to true means an object of a subclass of a [SmartPart]
            // class also counts as a smart part.
            SmartParts = new ManagedObjectCollection<object>(this, o => o.GetType().IsDefined(typeof(SmartPartAttribute), true));
            Services = new ServiceCollection(this);
            Commands = new CommandCollection();
            WorkItems = new WorkItemCollection(this);
        }

        public string ID { get; set; }
        public WorkItem Parent { get; internal set; }
        /// <summary>
        /// Recurses up Parent, e.g. a grandchild's call goes through its parent to the top work
        /// item, which returns itself.
        /// </summary>
        public WorkItem RootWorkItem { get { return Parent == null ? this : Parent.RootWorkItem; } }
        public ManagedObjectCollection<object> Items { get; private set; }
        public ManagedObjectCollection<object> SmartParts { get; private set; }
        public ServiceCollection Services { get; private set; }
        public CommandCollection Commands { get; private set; }
        public WorkItemCollection WorkItems { get; private set; }

        /// <summary>Creates an object of the type through its injection constructor (or the default one) and fills it.</summary>
        internal object BuildNew(Type type)
        {
            ConstructorInfo[] ctors = type.GetConstructors(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            // The first constructor marked [InjectionConstructor] wins, whether public or not;
            // otherwise the parameterless one is used.
            ConstructorInfo ctor = ctors.FirstOrDefault(c => c.IsDefined(typeof(InjectionConstructorAttribute), false))
                ?? ctors.FirstOrDefault(c => c.GetParameters().Length == 0);
            if (ctor == null) throw new InvalidOperationException("No constructor to build " + type.FullName);
            // Each parameter is resolved in turn; a [CreateNew] parameter is built and registered
            // in Items before this object exists.
            object[] args = ctor.GetParameters().Select(p => Resolve(p.ParameterType, p.IsDefined(typeof(CreateNewAttribute), false), p.Name)).ToArray();
            object built = ctor.Invoke(args);
            // BuildUp runs after construction, so property injection and command wiring also
            // apply. The result is not registered here; AddNew and ServiceCollection.AddNew do
            // that.
            BuildUp(built);
            return built;
        }

        /// <summary>Fills the object's marked properties and registers its command handlers.</summary>
        internal void BuildUp(object item)
        {
            foreach (PropertyInfo p in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // A read-only property is skipped even when it carries an attribute.
                if (!p.CanWrite) continue;
                ServiceDependencyAttribute service = (ServiceDependencyAttribute)Attribute.GetCustomAttribute(p, typeof(ServiceDependencyAttribute));
                if (service != null)
                {
                    object value = Services.Get(p.PropertyType);
                    // Required is false unless set, so by default a missing service leaves the
                    // property null instead of throwing.
                    if (value == null && service.Required) throw new InvalidOperationException("Missing service " + p.PropertyType.FullName + " for " + item.GetType().FullName);
                    p.SetValue(item, value, null);
                }
                else if (p.IsDefined(typeof(DependencyAttribute), true) || p.IsDefined(typeof(CreateNewAttribute), true))
                {
                    p.SetValue(item, Resolve(p.PropertyType, p.IsDefined(typeof(CreateNewAttribute), true), p.Name), null);
                }
            }
            foreach (MethodInfo m in item.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                foreach (CommandHandlerAttribute handler in m.GetCustomAttributes(typeof(CommandHandlerAttribute), true))
                {
                    // The indexer creates the command on first use. Each BuildUp call adds another
                    // subscription, which is why Add only builds up objects not yet listed. A
                    // method whose signature does not match EventHandler makes CreateDelegate
                    // throw.
                    Commands[handler.CommandName].ExecuteAction += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), item, m);
                }
            }
        }

        /// <summary>
        /// Order: [CreateNew] builds a fresh object, then the work item itself, then a service,
        /// then the first listed item of a fitting type. The name appears only in the error
        /// message.
        /// </summary>
        object Resolve(Type type, bool createNew, string name)
        {
            if (createNew) return Items.AddNew(type);
            // A parameter or property typed as WorkItem or object gets this work item.
            if (type.IsInstanceOfType(this)) return this;
            object found = Services.Get(type) ?? Items.FirstOrDefault(type.IsInstanceOfType);
            if (found == null) throw new InvalidOperationException("Cannot resolve " + name + " of type " + type.FullName);
            return found;
        }
    }

    /// <summary>The objects of a work item by id (all, or the smart parts among them).</summary>
    public class ManagedObjectCollection<TItem> : IEnumerable<TItem>
    {
        readonly WorkItem workItem;
        readonly Func<object, bool> filter;

        internal ManagedObjectCollection(WorkItem workItem, Func<object, bool> filter)
        {
            this.workItem = workItem;
            this.filter = filter;
        }

        /// <summary>
        /// Filtered anew on every access, so Count and Get always reflect the current list.
        /// </summary>
        IEnumerable<KeyValuePair<string, object>> Entries { get { return workItem.objects.Where(e => filter(e.Value)); } }

        public int Count { get { return Entries.Count(); } }

        /// <summary>
        /// Returns null for an id that is missing or filtered out of this view.
        /// </summary>
        public TItem this[string id] { get { return (TItem)Get(id); } }

        public T AddNew<T>() where T : TItem { return (T)AddNew(typeof(T), null); }
        public T AddNew<T>(string id) where T : TItem { return (T)AddNew(typeof(T), id); }
        public object AddNew(Type type) { return AddNew(type, null); }

        public object AddNew(Type type, string id)
        {
            object built = workItem.BuildNew(type);
            Register(built, id);
            return built;
        }

        /// <summary>Adds an object built elsewhere, filling what it asks for; a work item becomes a child of this one.</summary>
        public TItem Add(TItem item) { return Add(item, null); }

        public TItem Add(TItem item, string id)
        {
            WorkItem child = item as WorkItem;
            // A child work item gets this work item as Parent only if it has none, but it is not
            // put into WorkItems.
            if (child != null && child.Parent == null && child != workItem) child.Parent = workItem;
            // Re-adding an object already listed skips BuildUp, and Register then returns early,
            // so the first id stays and the new one is ignored.
            if (!workItem.objects.Any(e => ReferenceEquals(e.Value, item))) workItem.BuildUp(item);
            Register(item, id);
            return item;
        }

        void Register(object item, string id)
        {
            if (workItem.objects.Any(e => ReferenceEquals(e.Value, item))) return;
            // With no id given, a new GUID string is used.
            id = id ?? Guid.NewGuid().ToString();
            // Checked against all objects, e.g. SmartParts.Contains("a") is true for a plain item
            // "a" while SmartParts.Get("a") returns null.
            if (Contains(id)) throw new ArgumentException("An object with id " + id + " is already in the work item");
            workItem.objects.Add(new KeyValuePair<string, object>(id, item));
        }

        public bool Contains(string id) { return workItem.objects.Any(e => e.Key == id); }
        public bool ContainsObject(object item) { return Entries.Any(e => ReferenceEquals(e.Value, item)); }
        public object Get(string id) { return Entries.Where(e => e.Key == id).Select(e => e.Value).FirstOrDefault(); }
        public T Get<T>(string id) { return (T)Get(id); }
        public ICollection<T> FindByType<T>() { return Entries.Select(e => e.Value).OfType<T>().ToList(); }

        /// <summary>
        /// Removes from the shared list regardless of this view's filter, so removing through
        /// SmartParts also removes the object from Items.
        /// </summary>
        public void Remove(object item) { workItem.objects.RemoveAll(e => ReferenceEquals(e.Value, item)); }

        public IEnumerator<TItem> GetEnumerator() { return Entries.Select(e => (TItem)e.Value).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The services of a work item; a service not found here is looked up in the parents.</summary>
    public class ServiceCollection
    {
        readonly WorkItem workItem;
        readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        internal ServiceCollection(WorkItem workItem) { this.workItem = workItem; }

        public void Add<T>(T service) { Add(typeof(T), service); }
        /// <summary>
        /// Keyed by exact type, and a second Add for the same type replaces the first.
        /// </summary>
        public void Add(Type serviceType, object service) { services[serviceType] = service; }

        public T AddNew<T>() { return AddNew<T, T>(); }

        public TService AddNew<TImpl, TService>() where TImpl : TService
        {
            // Built as TImpl but stored under TService, so Get(typeof(TImpl)) does not find it
            // unless TImpl and TService are the same type.
            TService service = (TService)workItem.BuildNew(typeof(TImpl));
            Add(typeof(TService), service);
            return service;
        }

        public T Get<T>() { return (T)Get(typeof(T)); }

        public T Get<T>(bool ensureExists)
        {
            T service = Get<T>();
            if (ensureExists && service == null) throw new InvalidOperationException("Missing service " + typeof(T).FullName);
            return service;
        }

        public object Get(Type serviceType)
        {
            // A request for WorkItem, or any type the work item is an instance of, returns the
            // work item itself and never reaches the dictionaries.
            if (serviceType.IsInstanceOfType(workItem)) return workItem;
            // Searches this work item first and then each parent, so a service registered on a
            // child shadows a parent's service of the same type.
            for (WorkItem w = workItem; w != null; w = w.Parent)
            {
                object service;
                if (w.Services.services.TryGetValue(serviceType, out service)) return service;
            }
            return null;
        }

        /// <summary>
        /// Counts services inherited from parents, but Remove below deletes only a local entry, so
        /// Contains can stay true after Remove.
        /// </summary>
        public bool Contains(Type serviceType) { return Get(serviceType) != null; }
        public void Remove(Type serviceType) { services.Remove(serviceType); }
    }

    /// <summary>The child work items of a work item.</summary>
    public class WorkItemCollection : IEnumerable<WorkItem>
    {
        readonly WorkItem parent;
        readonly List<WorkItem> children = new List<WorkItem>();

        internal WorkItemCollection(WorkItem parent) { this.parent = parent; }

        public int Count { get { return children.Count; } }

        public WorkItem Add(WorkItem child)
        {
            // Parent is overwritten even if the child already had one; the old parent's list still
            // holds it.
            child.Parent = parent;
            if (!children.Contains(child)) children.Add(child);
            return child;
        }

        public T AddNew<T>() where T : WorkItem
        {
            // Passing true allows a non-public parameterless constructor. The child is not listed
            // in Items.
            T child = (T)Activator.CreateInstance(typeof(T), true);
            Add(child);
            // The parent's BuildUp is used, so services come from the parent's chain and the
            // child's [CommandHandler] methods subscribe to the parent's commands.
            parent.BuildUp(child);
            return child;
        }

        /// <summary>
        /// Parent is left set after removal.
        /// </summary>
        public void Remove(WorkItem child) { children.Remove(child); }
        public IEnumerator<WorkItem> GetEnumerator() { return children.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
