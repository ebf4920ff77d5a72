/*
 * Exposes one session's metainfo in two forms: a lazily loaded, filtered and sorted node type
 * collection, and a serializable snapshot. The snapshot is built once per replica, language,
 * database modification date and filter hash, and it is kept in a process-wide table. Each
 * Serialize call then applies the authorization filter to that shared snapshot, because the cache
 * key holds no user.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;

using JalvoVan.Std.Data;
using JalvoVan.Std.Data.Interfaces;

using JalvoVan.Std.BelleRio.MetaInfo.Serializable;

using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.BelleRio.MetaInfo
{
	/// <summary>
	/// Implementationof IMetaInfo that provides rich object model for exposing user/replica metainfo.
	/// </summary>
	public class MetaInfo : IMetaInfo
	{
		/// <summary>
		/// Static, so every MetaInfo in the process shares it. Synchronized makes single reads and
		/// writes thread-safe, and the build step additionally locks SyncRoot.
		/// </summary>
		private static Hashtable cachedSerializableMetaInfos = Hashtable.Synchronized(new Hashtable());
		private NodeTypes nodeTypes;
		private ISmSession smSession;
		private INodeTypeFactory nodeTypeFactory;
		private IFilter filter;

		internal MetaInfo(ISmSession smSession, INodeTypeFactory nodeTypeFactory, IFilter filter)
		{
			this.smSession = smSession;
			this.nodeTypeFactory = nodeTypeFactory;
			this.filter = filter;
		}

		#region IMetaInfo Members

		public INodeTypeCollection NodeTypes
		{
			get
			{
				// Loaded on first access and kept; changing the filter afterwards does not reload
				// it.
				if (this.nodeTypes == null)
				{
					this.nodeTypes = LoadNodeTypes();
				}
				return this.nodeTypes;
			}
		}

		public ISerializableMetaInfo Serialize()
		{
            ISerializableMetaInfo cachedMetaInfo = GetCachedMetaInfo();
            return BuildAuthorizedMetaInfo(cachedMetaInfo);
		}
        
        private ISerializableMetaInfo BuildAuthorizedMetaInfo(ISerializableMetaInfo cachedMetaInfo)
        {
            ISerializableMetaInfo authorizedMetaInfo = new SerializableMetaInfo();
            ArrayList tempNodeTypes = new ArrayList();

            // With exclusion on, a new SerializableMetaInfo gets only the node types the filter
            // accepts. Those node type objects are still shared with the cached snapshot.
            if (this.filter.AuthorizationFilter.ExcludeNonAuthorizedNodeTypes)
            {
                foreach (ISerializableNodeType node in cachedMetaInfo.NodeTypes)
                {
                    if (this.filter.AuthorizationFilter.IsMatch(node))
                    {
                        tempNodeTypes.Add(node);
                    }
                }
                authorizedMetaInfo.NodeTypes = new SerializableNodeType[tempNodeTypes.Count];
                tempNodeTypes.CopyTo(authorizedMetaInfo.NodeTypes);
            }
            else
            {
                // With exclusion off, the cached instance itself is returned, so changing it would
                // change the cache for every caller.
                authorizedMetaInfo = cachedMetaInfo;
            }

            return authorizedMetaInfo;
        }
		
        private ISerializableMetaInfo GetCachedMetaInfo()
		{
            bool metaInfoCached = true;

			// Example: replica R1, language L, modification date D and filter hash 42 give
			// "R1-L-D-42". A newer modification date yields a new key and therefore a miss.
			string cacheKey = string.Format("{0}-{1}-{2}-{3}", 
				smSession.Database.ReplicaIdentifier, smSession.DefaultLanguage, 
				smSession.Database.ModificationDate, this.filter.GetHashCode());

			ISerializableMetaInfo result = (ISerializableMetaInfo)cachedSerializableMetaInfos[cacheKey];
			if (result == null)
			{
				// Lock and re-read, so that when several threads miss at once, only the first one
				// builds the snapshot.
				lock(cachedSerializableMetaInfos.SyncRoot)
				{
					result = (ISerializableMetaInfo)cachedSerializableMetaInfos[cacheKey];
					if (result == null)
					{
						string cacheKeyPatern = string.Format("{0}-{1}", smSession.Database.ReplicaIdentifier, smSession.DefaultLanguage);

						// Removes at most one entry whose key starts with this replica and
						// language, such as one under an earlier modification date or another
						// filter hash. The break is required because removing while enumerating
						// the keys would invalidate the enumerator.
						foreach (string key in cachedSerializableMetaInfos.Keys)
						{
							if (key.StartsWith(cacheKeyPatern))
							{
								cachedSerializableMetaInfos.Remove(key);
								break;
							}
						}

						ISerializer serializer = Serializable.Serializer.Create();
						ISerializableMetaInfo serializableMetaInfo =
							serializer.Serialize(this);

						cachedSerializableMetaInfos[cacheKey] = serializableMetaInfo;
						result = serializableMetaInfo;

						metaInfoCached = false;
					}
				}
			}

            // The flag only selects the trace message, which is written after the lock is
            // released.
            if (metaInfoCached)
            {
                Logger.Log(
                    LogTypes.Trace,
                    "Used cached metainfo with cache key {0}.",
                    Constants.MetaInfoLoggerContext,
                    cacheKey);
            }
            else
            {
                Logger.Log(
                    LogTypes.Trace,
                    "Metainfo loaded and cached under cache key {0}.",
                    Constants.MetaInfoLoggerContext,
                    cacheKey);
            }

			return result;
		}

		private NodeTypes LoadNodeTypes()
		{
			this.nodeTypes = new NodeTypes();
			ISmClasses smClasses = smSession.MetaInfo.SmAllClasses;
			for (int i = 0; i < smClasses.Count; i ++)
			{
				ISmClass smClass = smClasses[i];
				INodeType nodeType = this.nodeTypeFactory.GetNodeTypeByName(smClass.Name);
				if (this.filter.NodeTypeFilter.IsMatch(nodeType))
				{
					// The indexer setter adds a new name or replaces an existing one, so a
					// repeated name does not throw here.
					this.nodeTypes[nodeType.Name] = nodeType;
				}
			}
			// Orders the node types by class type, then by class id.
			this.nodeTypes.Sort();
			return this.nodeTypes;
		}
		#endregion
		
		internal ISmSession SmSession
		{
			get
			{
				return this.smSession;
			}
		}

		internal INodeTypeFactory NodeTypeFactory
		{
			get
			{
				return nodeTypeFactory;
			}
		}

		internal IFilter Filter
		{
			get
			{
				return this.filter;
			}
		}
	}
}
