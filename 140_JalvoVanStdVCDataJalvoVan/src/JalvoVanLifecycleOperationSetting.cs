[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Enterprise.Tests")]

namespace JalvoVan.Std.VC.Data.JalvoVan
{
    using global::JalvoVan.Std.Interop.JalvoVan.SmApplic;
    using global::JalvoVan.Std.Interop.JalvoVan.SmRecList;
    using global::JalvoVan.Std.VC.Common;
    using System;

    /// <summary>
    /// A setting of a lifecycle operation shown to the user before the operation runs: its value is
    /// written to the operation's task record (column InternalName) and read back from it.
    /// </summary>
    [Serializable]
    internal abstract class JalvoVanLifecycleOperationSetting
    {
        private string m_value = string.Empty;

        public abstract string Name { get; }
        public abstract string InternalName { get; }
        public abstract SmDataTypesEnum DataType { get; }
        public abstract short ValueSize { get; }
        public abstract bool ReadOnly { get; }

        public virtual string Value
        {
            get { return m_value; }
            set { m_value = value ?? string.Empty; }
        }

        /// <summary>Sets the value; the item tells whether it changed.</summary>
        public virtual IUpdateReportItem Update(string value)
        {
            bool updated = !string.Equals(m_value, value ?? string.Empty);
            Value = value;
            return new UpdateReportItem(string.Empty, ErrorLevelEnum.Information, 0, null, Name, updated);
        }

        public abstract void FillTaskRecord(SmRecord task);
        public abstract IUpdateReportItem LoadFromTaskRecord(SmRecord task);
    }

    internal static class SmObjectExtensions
    {
        /// <summary>
        /// The object's children (the objects its tree links point to). The PLM stand-in's ISmObject
        /// has no RetrieveChildren yet: taken from RetrieveChildrenAndLinks, one composite a child.
        /// </summary>
        public static ISmCompositeObjects RetrieveChildren(this ISmObject smObject, ISmQueryDefinition queryDefinition) =>
            smObject.RetrieveChildrenAndLinks(queryDefinition);
    }
}
