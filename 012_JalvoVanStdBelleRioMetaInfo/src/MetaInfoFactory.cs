/*
 * Process-wide singleton that builds MetaInfo objects and state lists for a filter's session. Each
 * public call first takes the session from the filter and checks that it exists and is logged on.
 * GetNodeTypesStates returns, for each requested node type name, the entries of its STATE
 * attribute's lookup. These are cached in a static synchronized table keyed by replica,
 * modification date, filter hash, language and name.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;

using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;

using JalvoVan.Std.BelleRio.MetaInfo.Serializable;

using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.BelleRio.MetaInfo
{
	/// <summary>
	/// Implementation of IMetaInfoFactory.
	/// </summary>
	public class MetaInfoFactory : IMetaInfoFactory
	{
		private static IMetaInfoFactory metaInfoFactory;
		private static object syncObject = new object();
		// Cache with concurrent access - will be cached only once for the first time around.
		private static Hashtable cachedSerializableStates = Hashtable.Synchronized(new Hashtable());

		private MetaInfoFactory()
		{
		}

		/// <summary>
		/// Double-checked locking: the unlocked test skips the lock once the instance exists, and
		/// the test inside the lock stops two racing threads from each creating one.
		/// </summary>
		public static IMetaInfoFactory Instance
		{
			get
			{
				if (MetaInfoFactory.metaInfoFactory == null)
				{
					lock (MetaInfoFactory.syncObject)
					{
						if (MetaInfoFactory.metaInfoFactory == null)
						{
							MetaInfoFactory.metaInfoFactory = new MetaInfoFactory();
						}
					}
				}
				return MetaInfoFactory.metaInfoFactory;
			}
		}
		
		#region IMetaInfoFactory Members

		public IMetaInfo CreateMetaInfo(IFilter filter)
		{
			ISmSession smSession = ExtractSmSession(filter);

			Logger.Log(
				LogTypes.Trace,
				"Creating metainfo for user: {0}",
				Constants.MetaInfoLoggerContext,
				smSession.UserMetaInfo.UserLogin);

            // A new node type factory is made per call, built on this session's metainfo.
            INodeTypeFactory nodeTypeFactory = new JalvoVanNodeTypeFactory(smSession.MetaInfo);

			return new MetaInfo(smSession, nodeTypeFactory, filter);
		}

        public SerializableStates[] GetNodeTypesStates(IFilter filter, string[] names)
        {
			ISmSession smSession = ExtractSmSession(filter);

			JalvoVanLookupFactory lookupFactory = new JalvoVanLookupFactory(smSession.ObjectStore);

            // Its node types load lazily, so when every requested name is already cached, they are
            // never loaded.
            IMetaInfo metaInfo = CreateMetaInfo(filter);

            List<SerializableStates> states = new List<SerializableStates>(names.Length);

			// Like the metainfo key, this key holds the language, since state display names come
			// from a lookup.
			string cacheKeyPatern = string.Format("{0}-{1}-{2}-{3}", 
				smSession.Database.ReplicaIdentifier,  
				smSession.Database.ModificationDate, filter.GetHashCode(),
				smSession.DefaultLanguage);

            foreach (string name in names)
            {
                // Example: pattern "R1-D-42-L" with name "Order" gives "R1-D-42-L-Order".
                string cacheKey = cacheKeyPatern + "-" + name;
				if (!cachedSerializableStates.ContainsKey(cacheKey))
				{
					lock(cachedSerializableStates.SyncRoot)
					{
						// Re-checked under the lock so that only one thread loads the states for a
						// given name.
						if (!cachedSerializableStates.ContainsKey(cacheKey))
						{
							INodeType nodeType = GetNodeType(metaInfo.NodeTypes, name);
							List<SerializableState> stateSerializableLookup = LoadSerializableStateLookup(lookupFactory, nodeType);

							SerializableStates serializableStates = new SerializableStates(name, stateSerializableLookup.ToArray());

							cachedSerializableStates[cacheKey] = serializableStates;
						}
					}
				}
				// Results follow the order of names; a name repeated in the request yields the
				// same cached object twice.
				states.Add((SerializableStates)cachedSerializableStates[cacheKey]);
			}

			return states.ToArray();
        }

		#endregion
		
		/// <summary>
		/// Throws an ApplicationException when the name is unknown or the node type has no STATE
		/// attribute, so only state-bearing types reach the lookup.
		/// </summary>
		private INodeType GetNodeType(INodeTypeCollection nodeTypes, string name)
		{
            INodeType nodeType = nodeTypes[name];
            if (nodeType == null)
            {
                throw(new ApplicationException(string.Format("NodeType '{0}' does not found", name)));
            }
            if (!nodeType.AttributeDefinitions.Contains("STATE"))
            {
                throw (new ApplicationException(string.Format(
                    "NodeType '{0}' does not have '{1}' attribute", 
                    name,
                    "STATE")));
            }

            return nodeType;
		}

        private List<SerializableState> LoadSerializableStateLookup(JalvoVanLookupFactory lookupFactory, INodeType nodeType)
        {
            // Get the lookup for the state

            ILookup stateLookup = lookupFactory.GetLookup(nodeType.AttributeDefinitions["STATE"]);

            List<SerializableState> stateSerializableLookup = new List<SerializableState>();

            // Build all state entries to be returned

            foreach (DictionaryEntry entry in stateLookup)
            {
                // Each lookup entry becomes one state: the key is unboxed to int (which throws if
                // it is not a boxed int), and the value's text becomes the display name.
                stateSerializableLookup.Add(new SerializableState((int)entry.Key,
                    entry.Value.ToString()));
            }

            return stateSerializableLookup;
        }
		
		/// <summary>
		/// Throws when the filter is null, when its session is null, or when the user is not logged
		/// on.
		/// </summary>
		private ISmSession ExtractSmSession(IFilter filter)
		{
			if (filter == null)
			{
				throw (new ApplicationException("Filter can't be null"));
			}
			ISmSession smSession = (filter as Filter).SmSession;
			if (smSession == null)
			{
				throw (new ApplicationException("Filter has undefined Session"));
			}
			if (!smSession.UserLoggedOn)
			{
				throw (new ApplicationException("User not logged on"));
			}
			return smSession;
		}
	}
}
