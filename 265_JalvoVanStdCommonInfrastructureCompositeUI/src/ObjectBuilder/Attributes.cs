// Replacement for the Composite UI block's object builder (the product's copy under its own names): the
// attributes by which a class asks for what it needs; WorkItem's builder reads them.
using System;

namespace JalvoVan.Std.Common.Infrastructure.ObjectBuilder
{
    /// <summary>The property gets the work item, or the object of its type the work item holds.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public class DependencyAttribute : Attribute
    {
    }

    /// <summary>The property gets a new object of its type, built in the same work item.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public class CreateNewAttribute : Attribute
    {
    }

    /// <summary>The constructor the builder calls; its parameters are resolved like dependencies.</summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    public class InjectionConstructorAttribute : Attribute
    {
    }
}
