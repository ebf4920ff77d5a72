// Replacement for the J# runtime (vjslib): the java.util collections (Vector, ArrayList, Stack, Hashtable,
// HashMap, HashSet, TreeSet, Properties) with Java's nulls, ordering and exceptions, over .NET lists and dictionaries.
using System.Linq;
using Sys = global::System;
using Gen = global::System.Collections.Generic;
using NPE = java.lang.NullPointerException;

namespace java.util
{
    public interface Enumeration { bool hasMoreElements(); object nextElement(); }
    public interface Iterator { bool hasNext(); object next(); void remove(); }
    public interface Comparator { int compare(object a, object b); }
    public interface Collection
    {
        int size(); bool isEmpty(); bool contains(object o); Iterator iterator(); bool add(object o); bool remove(object o);
        bool addAll(Collection c); bool containsAll(Collection c); bool removeAll(Collection c); void clear(); object[] toArray(); object[] toArray(object[] a);
    }
    public interface List : Collection { object get(int i); object set(int i, object o); void add(int i, object o); object remove(int i); int indexOf(object o); }
    public interface Set : Collection { }
    public interface SortedSet : Set { object first(); object last(); }
    public interface Map
    {
        int size(); bool isEmpty(); object get(object key); object put(object key, object value); object remove(object key);
        bool containsKey(object key); bool containsValue(object value); Set keySet(); Collection values(); Set entrySet(); void clear(); void putAll(Map m);
        public interface Entry { object getKey(); object getValue(); object setValue(object value); }
    }

    [Sys.Serializable] public class NoSuchElementException : java.lang.RuntimeException { public NoSuchElementException() { } public NoSuchElementException(string m) : base(m) { } }
    [Sys.Serializable] public class ConcurrentModificationException : java.lang.RuntimeException { public ConcurrentModificationException() { } public ConcurrentModificationException(string m) : base(m) { } }
    [Sys.Serializable] public class EmptyStackException : java.lang.RuntimeException { public EmptyStackException() { } }

    /// <summary>Java's element comparison: equals() that accepts null.</summary>
    static class J
    {
        internal static bool eq(object a, object b) => a == null ? b == null : a.Equals(b);
        internal static string str(Collection c)
        {
            var sb = new Sys.Text.StringBuilder("[");
            for (var it = c.iterator(); it.hasNext();) { object o = it.next(); sb.Append(o == c ? "(this Collection)" : java.lang.StringValue.of(o)); if (it.hasNext()) sb.Append(", "); }
            return sb.Append(']').ToString();
        }
        internal static object[] fill(Collection c, object[] a)
        {
            int n = c.size();
            if (a.Length < n) a = (object[])Sys.Array.CreateInstance(a.GetType().GetElementType(), n);
            int i = 0; for (var it = c.iterator(); it.hasNext();) a[i++] = it.next();
            if (a.Length > n) a[n] = null;
            return a;
        }
    }

    public abstract class AbstractCollection : Collection
    {
        public abstract int size();
        public abstract Iterator iterator();
        public virtual bool isEmpty() => size() == 0;
        public virtual bool contains(object o) { for (var it = iterator(); it.hasNext();) if (J.eq(o, it.next())) return true; return false; }
        public virtual bool add(object o) => throw new java.lang.UnsupportedOperationException();
        public virtual bool remove(object o) { for (var it = iterator(); it.hasNext();) if (J.eq(o, it.next())) { it.remove(); return true; } return false; }
        public virtual bool addAll(Collection c) { bool ch = false; for (var it = c.iterator(); it.hasNext();) ch |= add(it.next()); return ch; }
        public virtual bool containsAll(Collection c) { for (var it = c.iterator(); it.hasNext();) if (!contains(it.next())) return false; return true; }
        public virtual bool removeAll(Collection c) { bool ch = false; for (var it = iterator(); it.hasNext();) if (c.contains(it.next())) { it.remove(); ch = true; } return ch; }
        public virtual void clear() { for (var it = iterator(); it.hasNext();) { it.next(); it.remove(); } }
        public virtual object[] toArray() => J.fill(this, new object[size()]);
        public virtual object[] toArray(object[] a) => J.fill(this, a ?? throw new NPE());
        public override string ToString() => J.str(this);
    }

    /// <summary>Base of Vector and ArrayList: a list over a .NET List, fail-fast iterators.</summary>
    public abstract class AbstractList : AbstractCollection, List
    {
        internal Gen.List<object> items;
        internal int modCount;
        protected AbstractList() { items = new Gen.List<object>(); }
        protected AbstractList(int capacity) { if (capacity < 0) throw new java.lang.IllegalArgumentException("Illegal Capacity: " + capacity); items = new Gen.List<object>(capacity); }
        protected AbstractList(Collection c) { items = new Gen.List<object>(c.toArray()); }
        internal void check(int i, int max) { if (i < 0 || i >= max) throw new java.lang.ArrayIndexOutOfBoundsException(i); }
        public override int size() => items.Count;
        public virtual object get(int i) { check(i, items.Count); return items[i]; }
        public virtual object set(int i, object o) { check(i, items.Count); object old = items[i]; items[i] = o; return old; }
        public override bool add(object o) { modCount++; items.Add(o); return true; }
        public virtual void add(int i, object o) { check(i, items.Count + 1); modCount++; items.Insert(i, o); }
        public virtual object remove(int i) { check(i, items.Count); modCount++; object old = items[i]; items.RemoveAt(i); return old; }
        public override bool remove(object o) { int i = indexOf(o); if (i < 0) return false; remove(i); return true; }
        public virtual int indexOf(object o) { for (int i = 0; i < items.Count; i++) if (J.eq(o, items[i])) return i; return -1; }
        public virtual int lastIndexOf(object o) { for (int i = items.Count - 1; i >= 0; i--) if (J.eq(o, items[i])) return i; return -1; }
        public override bool contains(object o) => indexOf(o) >= 0;
        public override bool addAll(Collection c) { var a = c.toArray(); modCount++; items.AddRange(a); return a.Length > 0; }
        public override void clear() { modCount++; items.Clear(); }
        public override object[] toArray() => items.ToArray();
        public override Iterator iterator() => new Itr(this);
        /// <summary>J# maps Java's clone() to MemberwiseClone: a copy of the list holding the same elements.</summary>
        public new virtual object MemberwiseClone() { lock (items) { var l = (AbstractList)base.MemberwiseClone(); l.items = new Gen.List<object>(items); l.modCount = 0; return l; } }
        public override bool Equals(object o)
        {
            if (o == this) return true;
            if (!(o is List l) || l.size() != size()) return false;
            var it = l.iterator(); foreach (var x in items) if (!J.eq(x, it.next())) return false;
            return true;
        }
        public override int GetHashCode() { int h = 1; foreach (var x in items) h = 31 * h + (x == null ? 0 : x.GetHashCode()); return h; }

        sealed class Itr : Iterator
        {
            readonly AbstractList l; int cursor, last = -1, expected;
            public Itr(AbstractList l) { this.l = l; expected = l.modCount; }
            public bool hasNext() => cursor < l.items.Count;
            public object next()
            {
                if (l.modCount != expected) throw new ConcurrentModificationException();
                if (cursor >= l.items.Count) throw new NoSuchElementException();
                last = cursor; return l.items[cursor++];
            }
            public void remove()
            {
                if (last < 0) throw new java.lang.IllegalStateException();
                if (l.modCount != expected) throw new ConcurrentModificationException();
                l.remove(last); cursor = last; last = -1; expected = l.modCount;
            }
        }
    }

    public class ArrayList : AbstractList
    {
        public ArrayList() { } public ArrayList(int capacity) : base(capacity) { } public ArrayList(Collection c) : base(c) { }
        internal new void check(int i, int max) { if (i < 0 || i >= max) throw new java.lang.IndexOutOfBoundsException("Index: " + i + ", Size: " + items.Count); }
        public override object get(int i) { check(i, items.Count); return items[i]; }
        public override object set(int i, object o) { check(i, items.Count); object old = items[i]; items[i] = o; return old; }
        public override void add(int i, object o) { check(i, items.Count + 1); modCount++; items.Insert(i, o); }
        public override object remove(int i) { check(i, items.Count); modCount++; object old = items[i]; items.RemoveAt(i); return old; }
    }

    /// <summary>Vector: the synchronized list of Java 1.1 with its element methods.</summary>
    public class Vector : AbstractList
    {
        /// <summary>
        /// The capacity increment is ignored, and capacity() below reports the .NET list's
        /// capacity, so a new Vector() reports 0 where Java's Vector starts at 10 and grows by its
        /// increment.
        /// </summary>
        public Vector() { } public Vector(int capacity) : base(capacity) { } public Vector(int capacity, int increment) : base(capacity) { } public Vector(Collection c) : base(c) { }
        public virtual void addElement(object o) { lock (items) add(o); }
        public virtual void insertElementAt(object o, int i) { lock (items) add(i, o); }
        public virtual void setElementAt(object o, int i) { lock (items) set(i, o); }
        public virtual object elementAt(int i) { lock (items) return get(i); }
        public virtual void removeElementAt(int i) { lock (items) remove(i); }
        public virtual bool removeElement(object o) { lock (items) return remove(o); }
        public virtual void removeAllElements() { lock (items) clear(); }
        public virtual object firstElement() { lock (items) { if (items.Count == 0) throw new NoSuchElementException(); return items[0]; } }
        public virtual object lastElement() { lock (items) { if (items.Count == 0) throw new NoSuchElementException(); return items[items.Count - 1]; } }
        public virtual int indexOf(object o, int from) { lock (items) { for (int i = from; i < items.Count; i++) if (J.eq(o, items[i])) return i; return -1; } }
        /// <summary>
        /// List.CopyTo throws .NET's ArgumentException when the array is too short and
        /// ArgumentNullException on null, where Java's copyInto throws IndexOutOfBoundsException
        /// and NullPointerException.
        /// </summary>
        public virtual void copyInto(object[] a) { lock (items) items.CopyTo(a); }
        public virtual int capacity() => items.Capacity;
        public virtual Enumeration elements() => new Enum(this);
        /// <summary>
        /// Only get, add, size and the element methods take the lock in this stub; set,
        /// remove(int), indexOf and the rest inherit unlocked versions, whereas Java synchronizes
        /// every public Vector method.
        /// </summary>
        public override object get(int i) { lock (items) return base.get(i); }
        public override bool add(object o) { lock (items) return base.add(o); }
        public override int size() { lock (items) return items.Count; }

        sealed class Enum : Enumeration
        {
            readonly Vector v; int i;
            public Enum(Vector v) { this.v = v; }
            public bool hasMoreElements() => i < v.size();
            public object nextElement() { lock (v.items) { if (i < v.items.Count) return v.items[i++]; } throw new NoSuchElementException("Vector Enumeration"); }
        }
    }

    public class Stack : Vector
    {
        public virtual object push(object o) { addElement(o); return o; }
        public virtual object pop() { lock (items) { object o = peek(); removeElementAt(items.Count - 1); return o; } }
        public virtual object peek() { lock (items) { if (items.Count == 0) throw new EmptyStackException(); return items[items.Count - 1]; } }
        public virtual bool empty() => size() == 0;
        public virtual int search(object o) { int i = lastIndexOf(o); return i < 0 ? -1 : size() - i; }
    }

    /// <summary>Base of HashMap and Hashtable: a .NET dictionary (insertion order kept) with a slot for the null key.</summary>
    public abstract class AbstractMap : Map
    {
        internal static readonly object NullKey = new object();
        internal Gen.Dictionary<object, object> d = new Gen.Dictionary<object, object>();
        internal static object wrap(object k) => k ?? NullKey;
        internal static object unwrap(object k) => k == NullKey ? null : k;
        public virtual int size() => d.Count;
        public virtual bool isEmpty() => d.Count == 0;
        public virtual object get(object key) => d.TryGetValue(wrap(key), out var v) ? v : null;
        public virtual object put(object key, object value) { d.TryGetValue(wrap(key), out var old); d[wrap(key)] = value; return old; }
        public virtual object remove(object key) { object k = wrap(key); if (!d.TryGetValue(k, out var old)) return null; d.Remove(k); return old; }
        public virtual bool containsKey(object key) => d.ContainsKey(wrap(key));
        public virtual bool containsValue(object value) { foreach (var v in d.Values) if (J.eq(value, v)) return true; return false; }
        public virtual void clear() => d.Clear();
        public virtual void putAll(Map m) { for (var it = m.entrySet().iterator(); it.hasNext();) { var e = (Map.Entry)it.next(); put(e.getKey(), e.getValue()); } }
        public virtual Set keySet() => new View(this, 0);
        public virtual Collection values() => new View(this, 1);
        public virtual Set entrySet() => new View(this, 2);
        public override bool Equals(object o)
        {
            if (o == this) return true;
            if (!(o is Map m) || m.size() != size()) return false;
            foreach (var kv in d) { object k = unwrap(kv.Key); if (!J.eq(kv.Value, m.get(k)) || kv.Value == null && !m.containsKey(k)) return false; }
            return true;
        }
        public override int GetHashCode() { int h = 0; foreach (var kv in d) h += (kv.Key == NullKey ? 0 : kv.Key.GetHashCode()) ^ (kv.Value?.GetHashCode() ?? 0); return h; }
        public override string ToString() => "{" + string.Join(", ", d.Select(kv => java.lang.StringValue.of(unwrap(kv.Key)) + "=" + java.lang.StringValue.of(kv.Value))) + "}";
        internal object[] keysNow() => d.Keys.ToArray();
        /// <summary>Java's clone(): a new map holding the same keys and values.</summary>
        public new virtual object MemberwiseClone() { lock (this) { var m = (AbstractMap)base.MemberwiseClone(); m.d = new Gen.Dictionary<object, object>(d); return m; } }

        sealed class Entry : Map.Entry
        {
            readonly AbstractMap m; readonly object k; object v;
            public Entry(AbstractMap m, object k, object v) { this.m = m; this.k = k; this.v = v; }
            public object getKey() => unwrap(k);
            public object getValue() => v;
            public object setValue(object value) { object old = v; v = value; m.put(unwrap(k), value); return old; }
            public override bool Equals(object o) => o is Map.Entry e && J.eq(getKey(), e.getKey()) && J.eq(v, e.getValue());
            public override int GetHashCode() => (getKey()?.GetHashCode() ?? 0) ^ (v?.GetHashCode() ?? 0);
            public override string ToString() => java.lang.StringValue.of(getKey()) + "=" + java.lang.StringValue.of(v);
        }

        /// <summary>keySet/values/entrySet: live views; their iterators remove from the map.</summary>
        sealed class View : AbstractCollection, Set
        {
            readonly AbstractMap m; readonly int kind;
            public View(AbstractMap m, int kind) { this.m = m; this.kind = kind; }
            public override int size() => m.size();
            public override bool contains(object o) => kind == 0 ? m.containsKey(o) : kind == 1 ? m.containsValue(o) : o is Map.Entry e && m.containsKey(e.getKey()) && J.eq(m.get(e.getKey()), e.getValue());
            public override bool remove(object o)
            {
                if (kind == 0) { bool had = m.containsKey(o); m.remove(o); return had; }
                return base.remove(o);
            }
            public override void clear() => m.clear();
            public override Iterator iterator() => new Itr(this);
            sealed class Itr : Iterator
            {
                readonly View v; readonly object[] keys; int i; object last = NullKey; bool can;
                /// <summary>
                /// The iterator walks a snapshot of the keys: keys added during iteration are never
                /// visited, and only a snapshot key that has since gone raises
                /// ConcurrentModificationException, while Java's HashMap and Hashtable iterators
                /// throw on any structural change made outside them.
                /// </summary>
                public Itr(View v) { this.v = v; keys = v.m.keysNow(); }
                public bool hasNext() => i < keys.Length;
                public object next()
                {
                    if (i >= keys.Length) throw new NoSuchElementException();
                    object k = keys[i++]; if (!v.m.d.TryGetValue(k, out var val)) throw new ConcurrentModificationException();
                    last = k; can = true;
                    return v.kind == 0 ? unwrap(k) : v.kind == 1 ? val : new Entry(v.m, k, val);
                }
                public void remove() { if (!can) throw new java.lang.IllegalStateException(); v.m.d.Remove(last); can = false; }
            }
        }
    }

    public class HashMap : AbstractMap
    {
        public HashMap() { } public HashMap(int capacity) { if (capacity < 0) throw new java.lang.IllegalArgumentException(); }
        /// <summary>
        /// The load factor is ignored here; Java's HashMap throws IllegalArgumentException for a
        /// load factor that is zero, negative or NaN.
        /// </summary>
        public HashMap(int capacity, float loadFactor) : this(capacity) { }
        public HashMap(Map m) { putAll(m); }
    }

    /// <summary>Hashtable: synchronized, refuses null keys and values (NullPointerException).</summary>
    public class Hashtable : AbstractMap
    {
        public Hashtable() { } public Hashtable(int capacity) { if (capacity < 0) throw new java.lang.IllegalArgumentException(); }
        /// <summary>
        /// As in HashMap, the load factor is ignored; Java's Hashtable rejects a non-positive or
        /// NaN one with IllegalArgumentException.
        /// </summary>
        public Hashtable(int capacity, float loadFactor) : this(capacity) { }
        public Hashtable(Map m) { putAll(m); }
        public override object get(object key) { if (key == null) throw new NPE(); lock (this) return base.get(key); }
        public override object put(object key, object value) { if (key == null || value == null) throw new NPE(); lock (this) return base.put(key, value); }
        public override object remove(object key) { if (key == null) throw new NPE(); lock (this) return base.remove(key); }
        public override bool containsKey(object key) { if (key == null) throw new NPE(); lock (this) return base.containsKey(key); }
        public override bool containsValue(object value) { if (value == null) throw new NPE(); lock (this) return base.containsValue(value); }
        public virtual bool contains(object value) => containsValue(value);
        public override void clear() { lock (this) base.clear(); }
        public virtual Enumeration keys() { lock (this) return new Enum(keysNow().Select(unwrap).ToArray()); }
        public virtual Enumeration elements() { lock (this) return new Enum(d.Values.ToArray()); }
        internal sealed class Enum : Enumeration
        {
            readonly object[] a; int i;
            public Enum(object[] a) { this.a = a; }
            public bool hasMoreElements() => i < a.Length;
            public object nextElement() => i < a.Length ? a[i++] : throw new NoSuchElementException("Hashtable Enumerator");
        }
    }

    public class HashSet : AbstractCollection, Set
    {
        HashMap m = new HashMap();
        public new virtual object MemberwiseClone() { var h = (HashSet)base.MemberwiseClone(); h.m = (HashMap)m.MemberwiseClone(); return h; }
        /// <summary>
        /// HashSet(int) ignores its argument, so a negative capacity is accepted, unlike Java,
        /// which throws IllegalArgumentException.
        /// </summary>
        public HashSet() { } public HashSet(int capacity) { } public HashSet(Collection c) { addAll(c); }
        public override int size() => m.size();
        public override bool contains(object o) => m.containsKey(o);
        public override bool add(object o) { if (m.containsKey(o)) return false; m.put(o, this); return true; }
        public override bool remove(object o) { if (!m.containsKey(o)) return false; m.remove(o); return true; }
        public override void clear() => m.clear();
        public override Iterator iterator() => m.keySet().iterator();
        public override bool Equals(object o) => o == this || o is Set s && s.size() == size() && containsAll(s);
        public override int GetHashCode() { int h = 0; for (var it = iterator(); it.hasNext();) h += it.next()?.GetHashCode() ?? 0; return h; }
    }

    /// <summary>TreeSet: kept sorted by the elements' Comparable order or by a Comparator.</summary>
    public class TreeSet : AbstractCollection, SortedSet
    {
        readonly Gen.List<object> items = new Gen.List<object>();
        readonly Comparator comparator;
        public TreeSet() { } public TreeSet(Comparator c) { comparator = c; } public TreeSet(Collection c) { addAll(c); }
        int cmp(object a, object b)
        {
            if (comparator != null) return comparator.compare(a, b);
            if (a == null || b == null) throw new NPE();
            if (a is java.lang.Comparable ca) return ca.compareTo(b);
            if (a is string sa) return string.CompareOrdinal(sa, (string)b);
            if (a is Sys.IComparable ia) return ia.CompareTo(b);
            throw new java.lang.ClassCastException(a.GetType().FullName);
        }
        int find(object o, out bool found)
        {
            int lo = 0, hi = items.Count - 1;
            while (lo <= hi) { int mid = (lo + hi) / 2, c = cmp(items[mid], o); if (c == 0) { found = true; return mid; } if (c < 0) lo = mid + 1; else hi = mid - 1; }
            found = false; return lo;
        }
        public override int size() => items.Count;
        public override bool contains(object o) { find(o, out bool f); return f; }
        /// <summary>
        /// With an empty set, find never calls cmp, so a null or non-comparable first element is
        /// stored without error; Java's TreeSet compares the first key with itself and throws
        /// NullPointerException or ClassCastException.
        /// </summary>
        public override bool add(object o) { int i = find(o, out bool f); if (f) return false; items.Insert(i, o); return true; }
        public override bool remove(object o) { int i = find(o, out bool f); if (!f) return false; items.RemoveAt(i); return true; }
        public override void clear() => items.Clear();
        public virtual object first() => items.Count == 0 ? throw new NoSuchElementException() : items[0];
        public virtual object last() => items.Count == 0 ? throw new NoSuchElementException() : items[items.Count - 1];
        public override Iterator iterator() => new Itr(this);
        /// <summary>
        /// This iterator keeps no modification count, so changes made to the set outside it are not
        /// detected, unlike Java's fail-fast TreeSet iterator, which throws
        /// ConcurrentModificationException.
        /// </summary>
        sealed class Itr : Iterator
        {
            readonly TreeSet s; int i; bool can;
            public Itr(TreeSet s) { this.s = s; }
            public bool hasNext() => i < s.items.Count;
            public object next() { if (i >= s.items.Count) throw new NoSuchElementException(); can = true; return s.items[i++]; }
            public void remove() { if (!can) throw new java.lang.IllegalStateException(); s.items.RemoveAt(--i); can = false; }
        }
    }

    public static class Collections
    {
        /// <summary>
        /// EMPTY_SET is an ordinary mutable HashSet here, so add succeeds and changes it for every
        /// user, whereas Java's Collections.EMPTY_SET is immutable and throws
        /// UnsupportedOperationException.
        /// </summary>
        public static readonly Set EMPTY_SET = new HashSet();
        public static void sort(List l) => sort(l, null);
        /// <summary>Stable sort (merge order as in Java) by Comparable order or a Comparator.</summary>
        public static void sort(List l, Comparator c)
        {
            var a = l.toArray();
            var sorted = a.Select((x, i) => (x, i)).OrderBy(p => p.x, Gen.Comparer<object>.Create((x, y) =>
                c != null ? c.compare(x, y) : x is java.lang.Comparable cx ? cx.compareTo(y) : x is string sx ? string.CompareOrdinal(sx, (string)y) : ((Sys.IComparable)x).CompareTo(y))).ThenBy(p => p.i).Select(p => p.x).ToArray();
            for (int i = 0; i < sorted.Length; i++) l.set(i, sorted[i]);
        }
        /// <summary>
        /// The enumeration reads a toArray snapshot, so later changes to the collection are neither
        /// seen nor reported; Java's version wraps the collection's live iterator and fails fast.
        /// </summary>
        public static Enumeration enumeration(Collection c) => new Hashtable.Enum(c.toArray());
    }

}
