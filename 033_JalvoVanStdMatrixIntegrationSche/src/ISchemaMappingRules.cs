using System;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.MatrixIntegration.SchemaMappings
{
    /// <summary>
    /// Interface to expose function that are related to mapping rules
    /// </summary>
    public interface ISchemaMappingRules
    {
        /// <summary>
        /// Detect if class can be exposed
        /// </summary>
        /// <param name="ClassType">Class Type</param>
        /// <param name="IsServiceClass">True if class is a service class.</param>
        /// <returns>True if the class can be exposed.</returns>
        bool IsClassExposable(ClassTypeEnum ClassType, bool IsServiceClass);

        /// <summary>
        /// Return exposed type according to Sm attribute type
        /// </summary>
        /// <param name="AttributeType">Sm attribute type</param>
        /// <returns>Exposed attribute type</returns>
        ExposedAttributeTypeEnum GetExposedAttributeType(SmDataTypesEnum AttributeType);

        /// <summary>
        /// Decides whether a class takes part in lifecycle state behavior. Unlike the other rules,
        /// it needs a live session, since the answer comes from the class as seen in that session.
        /// </summary>
        bool ClassSupportsStateBehavior(ISmSession session, ISmClass smClass);
    }
}
