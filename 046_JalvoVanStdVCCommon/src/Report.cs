/*
 * Report records for the VC layer. ObjectIdentifier names a PLM object by class id and object id.
 * ReportItem carries a message, level and code, plus an optional related object. Report<T> keeps
 * items in a private list. Identifiers and items compare by value through their IEquatable
 * implementations. Internal members are visible to the listed VC assemblies and the test assembly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("JalvoVan.Std.VC.Data")]
[assembly: InternalsVisibleTo("JalvoVan.Std.VC.Data.JalvoVan")]
[assembly: InternalsVisibleTo("JalvoVan.Std.VC")]
[assembly: InternalsVisibleTo("JalvoVan.Std.VC.Web")]
[assembly: InternalsVisibleTo("Enterprise.Tests")]

namespace JalvoVan.Std.VC.Common
{
    internal enum ErrorLevelEnum { Information, Warning, Error }

    /// <summary>Identifies one PLM object (class id + object id).</summary>
    internal interface IObjectIdentifier : IEquatable<IObjectIdentifier>
    {
        short ClassId { get; }
        int ObjectId { get; }
    }

    [Serializable]
    internal class ObjectIdentifier : IObjectIdentifier
    {
        private readonly short m_classId;
        private readonly int m_objectId;

        internal ObjectIdentifier(short classId, int objectId)
        {
            m_classId = classId;
            m_objectId = objectId;
        }

        public short ClassId { get { return m_classId; } }
        public int ObjectId { get { return m_objectId; } }

        public bool Equals(IObjectIdentifier other)
        {
            // Any IObjectIdentifier implementation can be equal to this one, since only ClassId
            // and ObjectId are compared; a null other is never equal.
            return other != null && other.ClassId == m_classId && other.ObjectId == m_objectId;
        }

        /// <summary>
        /// An object that is not an IObjectIdentifier casts to null and so compares unequal.
        /// </summary>
        public override bool Equals(object obj) { return Equals(obj as IObjectIdentifier); }
        /// <summary>
        /// The class id is shifted above most object ids before the XOR, so equal pairs always hash
        /// alike. Example: class 3, object 5 gives 3145728 ^ 5 = 3145733.
        /// </summary>
        public override int GetHashCode() { return (m_classId << 20) ^ m_objectId; }
    }

    internal interface IReportItem : IEquatable<IReportItem>
    {
        string Message { get; }
        ErrorLevelEnum ErrorLevel { get; }
        int ErrorCode { get; }
        IObjectIdentifier RelatedObjectIdentifier { get; }
    }

    [Serializable]
    internal class ReportItem : IReportItem
    {
        private readonly string m_message;
        private readonly ErrorLevelEnum m_errorLevel;
        private readonly int m_errorCode;
        private readonly IObjectIdentifier m_relatedObject;

        internal ReportItem(string message, ErrorLevelEnum errorLevel, int errorCode, IObjectIdentifier relatedObject)
        {
            m_message = message;
            m_errorLevel = errorLevel;
            m_errorCode = errorCode;
            m_relatedObject = relatedObject;
        }

        public string Message { get { return m_message; } }
        public ErrorLevelEnum ErrorLevel { get { return m_errorLevel; } }
        public int ErrorCode { get { return m_errorCode; } }
        public IObjectIdentifier RelatedObjectIdentifier { get { return m_relatedObject; } }

        /// <summary>
        /// Virtual, so derived items can take more fields into the comparison.
        /// </summary>
        public virtual bool Equals(IReportItem other)
        {
            // A null related object on this side matches only a null on the other side. Otherwise
            // the identifier's own Equals decides, and that returns false for a null other.
            return other != null && other.ErrorLevel == m_errorLevel && other.ErrorCode == m_errorCode && other.Message == m_message &&
                   (m_relatedObject == null ? other.RelatedObjectIdentifier == null : m_relatedObject.Equals(other.RelatedObjectIdentifier));
        }
    }

    internal interface IReport<T> : IEnumerable<T> where T : IReportItem
    {
        int Count { get; }
        void Add(T item);
        bool Remove(T item);
        void Clear();
        T Find(Predicate<T> match);
    }

    /// <summary>List of report items; the overridable Add/Remove/Clear let reports keep their own counters.</summary>
    [Serializable]
    internal class Report<T> : IReport<T> where T : IReportItem
    {
        private readonly List<T> m_items = new List<T>();

        public int Count { get { return m_items.Count; } }
        /// <summary>
        /// Add, Remove and Clear are the only members that change the list, so a subclass that
        /// overrides them sees every change.
        /// </summary>
        public virtual void Add(T item) { m_items.Add(item); }
        public virtual bool Remove(T item) { return m_items.Remove(item); }
        public virtual void Clear() { m_items.Clear(); }
        /// <summary>
        /// Returns default(T), which is null for reference types, when no item matches.
        /// </summary>
        public T Find(Predicate<T> match) { return m_items.Find(match); }
        public IEnumerator<T> GetEnumerator() { return m_items.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
