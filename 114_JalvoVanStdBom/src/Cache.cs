/*
 * A typed dictionary cache that wraps each value in a CacheElement. GetItem returns null for a
 * missing key instead of throwing, Add rejects a key already present, and Update inserts or
 * replaces.
 */
using System;
using System.Collections.Generic;

namespace JalvoVan.Std.Bom
{
	class CacheElement<T>
	{
		private T _data;
		public CacheElement(T element)
		{
			_data = element;
		}

		public T Data
		{
			get
			{
				return _data;
			}
		}
	}

	/// <summary>
	/// Type Safe Cache.
	/// </summary>
	public class Cache<Key, Value> where Value : class
	{
		#region Private Members
		private Dictionary<Key,CacheElement<Value>> _cache = new Dictionary<Key,CacheElement<Value>>();
		#endregion
		#region Public Methods

		public void Add(Key key, Value value)
		{
			// Dictionary.Add throws ArgumentException on a duplicate key, so use Update to
			// overwrite.
			_cache.Add(key, new CacheElement<Value>(value));
		}

		public Value GetItem(Key key)
		{
			CacheElement<Value> cacheElement;

			if(_cache.TryGetValue(key, out cacheElement))
			{
				return cacheElement.Data;
			}
			// A key stored with a null value also yields null here, so it can't be told apart from
			// a missing key.
			return null;
		}

		public void Remove(Key key)
		{
			_cache.Remove(key);
		}

		public void Update(Key key, Value value)
		{
			_cache[key] = new CacheElement<Value>(value);
		}
		#endregion
	}
}
