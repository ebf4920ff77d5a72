// Replacement for the Composite UI block (the product's copy under its own names): service injection.
using System;

namespace JalvoVan.Std.Common.Infrastructure.CompositeUI
{
    /// <summary>The property gets the service of its type from the work item or its parents.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public class ServiceDependencyAttribute : Attribute
    {
        public bool Required { get; set; }
    }

    /// <summary>Base of controllers: gets the work item it is built in.</summary>
    public class Controller
    {
        [ServiceDependency]
        public WorkItem WorkItem { get; set; }
    }

    /// <summary>Base of module entry classes: the shell builds each module's ModuleInit and calls Load.</summary>
    public class ModuleInit
    {
        public virtual void AddServices() { }
        public virtual void Load() { AddServices(); }
    }
}
