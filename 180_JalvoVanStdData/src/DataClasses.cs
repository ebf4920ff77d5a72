using System;
using System.Collections;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Data
{
	/// <summary>
	/// Which revisions a query returns. Where the callers name one option in two ways, the names
	/// share a value.
	/// </summary>
	public enum RevisionEffectivityOptionsEnum
	{
		None = 0, NoFilter = 0,
		All = 1, AllRevisions = 1,
		CurrentRevision = 2, Latest = 2,
		LastReleased = 3, Last = 3
	}

	/// <summary>
	/// Attribute conditions in the order they were added.
	/// </summary>
	public class AttributesConditions : IAttributesConditions
	{
		private readonly ArrayList conditions = new ArrayList();

		public int Add(IAttributesCondition condition) { return conditions.Add(condition); }
		public void Remove(IAttributesCondition condition) { conditions.Remove(condition); }
		public bool Contains(IAttributesCondition condition) { return conditions.Contains(condition); }
		public int Count { get { return conditions.Count; } }
		public IEnumerator GetEnumerator() { return conditions.GetEnumerator(); }
	}

	/// <summary>
	/// The OnChanged event of an IChangeNotify: InvokeOnChanged raises it at once, or, inside
	/// BeginUpdate/EndUpdate (nestable), once when the outermost EndUpdate comes.
	/// </summary>
	public class ChangeNotifier
	{
		private int updateLevel;
		private bool changed;

		public event ChangedEventHandler OnChanged;

		public void BeginUpdate()
		{
			updateLevel++;
		}

		public void EndUpdate()
		{
			if (updateLevel > 0 && --updateLevel == 0 && changed)
			{
				changed = false;
				InvokeOnChanged();
			}
		}

		public void InvokeOnChanged()
		{
			if (updateLevel > 0)
			{
				changed = true;
				return;
			}
			if (OnChanged != null)
				OnChanged(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A Hashtable that keeps its keys in the order they were added: Keys, Values and the
	/// enumerator follow that order.
	/// </summary>
	[Serializable]
	public class PositionalHashtable : Hashtable, IEnumerable
	{
		private readonly ArrayList keys = new ArrayList();

		public override void Add(object key, object value)
		{
			base.Add(key, value);
			keys.Add(key);
		}

		public override object this[object key]
		{
			get { return base[key]; }
			set
			{
				if (!ContainsKey(key))
					keys.Add(key);
				base[key] = value;
			}
		}

		public override void Remove(object key)
		{
			base.Remove(key);
			keys.Remove(key);
		}

		public override void Clear()
		{
			base.Clear();
			keys.Clear();
		}

		public override ICollection Keys
		{
			get { return ArrayList.ReadOnly(keys); }
		}

		public override ICollection Values
		{
			get
			{
				ArrayList values = new ArrayList(keys.Count);
				foreach (object key in keys)
					values.Add(base[key]);
				return values;
			}
		}

		public override IDictionaryEnumerator GetEnumerator()
		{
			ArrayList entries = new ArrayList(keys.Count);
			foreach (object key in keys)
				entries.Add(new DictionaryEntry(key, base[key]));
			return new Enumerator(entries);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private class Enumerator : IDictionaryEnumerator
		{
			private readonly ArrayList entries;
			private int index = -1;

			public Enumerator(ArrayList entries) { this.entries = entries; }
			public DictionaryEntry Entry { get { return (DictionaryEntry)entries[index]; } }
			public object Key { get { return Entry.Key; } }
			public object Value { get { return Entry.Value; } }
			public object Current { get { return Entry; } }
			public bool MoveNext() { return ++index < entries.Count; }
			public void Reset() { index = -1; }
		}
	}
}
