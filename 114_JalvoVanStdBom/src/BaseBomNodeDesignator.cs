/*
 * Turns a node into a designation string made of its node type name and then the values of its
 * primary attributes, with each part followed by a "||" separator. BaseBomNodeDesignator chooses
 * the attribute list for a node type once, sorts it by name and stores it in an ExtendedCache. The
 * cache key is made from the side, the fast flag and the type name, so later nodes of that type
 * reuse the same list. ExtendedCache pairs a dictionary with a key list kept in insertion order;
 * with a positive size limit, adding a new key to a full cache drops the oldest key. Subclasses
 * shape the result through four protected virtual hooks: the attribute list, the value widths, the
 * type name width and a fast storage list.
 */
using System;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan;

using System.Text;
using System.Collections.Generic;

namespace JalvoVan.Std.Bom
{
    /// <summary>
    /// Both collections must hold the same keys. keysOrderList keeps the order in which keys were
    /// first added, and only new keys are appended to it.
    /// </summary>
    public class ExtendedCache<TK,TV>
    {
        #region indexer
        /// <summary>
        /// Index 0 is the oldest surviving key. An index outside the list throws from List before
        /// the dictionary is read.
        /// </summary>
        public TV this[int i]
        {
            get
            {
                TK ck = keysOrderList[i];
                return ownData[ck];
            }
        }
        public TV this[TK key]
        {
            get
            {
                return ownData[key];
            }
            // Assigning through this indexer replaces an existing value without error. A replaced
            // key keeps its old place in the order, so eviction follows first insertion, not last
            // use.
            set
            {
                Add(key, value, true);
            }
        }
        #endregion

        #region TryGetValue
        public bool TryGetValue(TK key, out TV value)
        {
            return ownData.TryGetValue(key, out value);

        }
        #endregion

        #region Add
        public void Add(TK key, TV value)
        {
            Add(key, value, false);
        }
        /// <summary>
        /// With isReplace false a duplicate key throws; with true the call falls through and
        /// overwrites the value.
        /// </summary>
        private void Add(TK key, TV value, bool isReplace)
        {
            bool isExist = ownData.ContainsKey(key);
            if (!isReplace)
            {
                if (isExist)
                {
                    throw new Exception("Element already exists in collection.");
                }
            }
            if (!isExist)
            {
                // A count above a positive limit would mean the list and the limit have drifted
                // apart. The CacheSize setter trims entries before it lowers the limit, so this
                // state is not expected.
                if (cacheSize > 0 && cacheSize < keysOrderList.Count)
                {
                    throw new Exception("Wrong cache mechanism.");
                }
                // Example: with CacheSize 2 holding A then B, adding C removes A and leaves B, C.
                // With the default -1 the count never equals the size, so nothing is ever evicted.
                if (cacheSize == keysOrderList.Count)
                {
                    //need to free a place
                    ownData.Remove(keysOrderList[0]);
                    keysOrderList.RemoveAt(0);
                }

                keysOrderList.Add(key);
            }

            ownData[key] = value;
            
        }
        #endregion

        #region Remove

        /// <summary>
        /// Throws when the key is absent. The dictionary entry is removed first, then the key's
        /// position in the order list.
        /// </summary>
        public void Remove(TK key)
        {
            if (!ownData.Remove(key))
            {
                throw new Exception("No item to remove.");
            }
            int idx = keysOrderList.IndexOf(key);
            if (idx < 0)
            {
                throw new Exception("Inconsistent cache data.");
            }
            keysOrderList.RemoveAt(idx);
        }
        /// <summary>
        /// Removes by position in insertion order. An index outside the list throws before anything
        /// is removed.
        /// </summary>
        public void Remove(int idx)
        {
            TK key = keysOrderList[idx];
            if (!ownData.Remove(key))
            {
                throw new Exception("Inconsistent cache data.");
            }

            keysOrderList.RemoveAt(idx);
        }
        #endregion

        #region CacheSize
        public int CacheSize
        {
            get
            {
                return cacheSize;
            }

            // Zero is rejected. A positive value trims the oldest keys first: for example, 5
            // entries and a new size of 3 drop the first two. A negative value only lifts the
            // limit and removes nothing.
            set
            {
                if (cacheSize != value)
                {
                    if (value == 0)
                    {
                        throw new Exception("Can't set 0 as cache size.");
                    }
                    if (value > 0)
                    {
                        //adjust collection to new size;
                        int superflous = keysOrderList.Count - value;
                        if (superflous > 0)
                        {
                            for (int i = 0; i < superflous; i++)
                            {
                                ownData.Remove(keysOrderList[i]);
                            }
                            keysOrderList.RemoveRange(0, superflous);
                        }
                    }
                    cacheSize = value;
                }

            }
        }

        #endregion

        #region Data members
        private Dictionary<TK, TV> ownData = new Dictionary<TK, TV>();
        private List<TK> keysOrderList = new List<TK>();
        /// <summary>
        /// Any negative value means there is no limit.
        /// </summary>
        private int cacheSize = -1;//negative == no cache size limitation
        #endregion
    }

    public abstract class BaseBomNodeDesignator : IBomNodeDesignator
    {
        #region ctor

        /// <summary>
        /// GetNodeTypeNameSize is virtual and is called here, so a subclass override runs before
        /// that subclass's own constructor body and must not rely on fields set there.
        /// </summary>
        protected BaseBomNodeDesignator(IBomNodeCompareFactory compareFactory)
        {
            this.compareFactory = compareFactory;
			this.maxNodeTypeLength = GetNodeTypeNameSize();
        }
        #endregion

        #region Cache manipulations
        public int CacheSize
        {
            get
            {
                return cache.CacheSize;
            }
            set
            {
                cache.CacheSize = value;
            }
        }
        #endregion

        #region protected virtual methods
        /// <summary>
        /// Hook for adjusting the chosen primary attribute list for each side; the default returns
        /// the list unchanged. It runs only on a cache miss.
        /// </summary>
        protected virtual IAttributeDefinitionCollection FixPrimaryAttributesDefinitions(INode node, IAttributeDefinitionCollection sourcePrimaryAttributes, Boolean? isLeftSide)
        {
            return sourcePrimaryAttributes;
        }
        /// <summary>
        /// Target width for a value. The default is the value's own length, so no padding is added.
        /// A width smaller than the value leaves the value unchanged, because PadRight never
        /// truncates.
        /// </summary>
        protected virtual int GetMaxStrAttributeSize(INode node, IAttributeDefinition attributeDefinition, string actualStrValue)
        {
            return actualStrValue.Length;
        }
        /// <summary>
        /// A positive result pads every type name to that width; the default -1 turns padding off.
        /// </summary>
        protected virtual int GetNodeTypeNameSize()
        {
            return -1;//no limit
        }
        /// <summary>
        /// Returning null makes the fast path fall back to the same list the normal path builds.
        /// </summary>
        protected virtual IAttributeDefinitionCollection GetStorageNodeDesignationFast(INode node)
        {
            return null;
        }
		#endregion protected virtual methods

        #region private methods
        /// <summary>
        /// Example: type Part with type width 6, and attributes Name="A1" and Rev=null with widths
        /// 4 and 2, gives "Part  ||A1  ||  ||". A null attribute value becomes an empty string
        /// before it is padded.
        /// </summary>
        private StringBuilder GetDesignationData(INode node, IAttributeDefinitionCollection primaryAttributeDefinitionCollection)
        {
            StringBuilder compareString = new StringBuilder();
            int attrCnt = primaryAttributeDefinitionCollection.Count;
            string nodeTypeName = node.NodeType.Name;
			if (maxNodeTypeLength > 0)
			{
				nodeTypeName = node.NodeType.Name.PadRight(maxNodeTypeLength);
			}

            compareString.Append(nodeTypeName).Append(ELEMENT_SEPARATOR);

            for (int i = 0; i < attrCnt; i++)
            {
                IAttributeDefinition attributeDefinition = primaryAttributeDefinitionCollection[i];
                object tempValue = node.Attributes[attributeDefinition.Name];
                string strTempValue;
                if (tempValue == null)
                {
                    strTempValue = "";
                }
                else
                {
                    strTempValue = tempValue.ToString();
                }
                int attrSize = GetMaxStrAttributeSize(node, attributeDefinition, strTempValue);
                strTempValue = strTempValue.PadRight(attrSize, VALUE_PAD_CHAR);
                compareString.Append(strTempValue).Append(ELEMENT_SEPARATOR);
            }
            return compareString;
        }
        private string GetCacheKey(INode node, Boolean? isLeftSide, Boolean isFast)
        {
            // Keys look like "ALL||False||Part" for both sides, "True||False||Part" for the left
            // side and "ALL||True||Part" for the fast storage call, so each side and each path
            // gets its own entry.
            string strIsLeftSide = isLeftSide == null?"ALL":isLeftSide.ToString();//we don't wnat to cache ALL ("ALL") side and LEFT instances in same cache

            // The node type name is the only part of the node in the key. The list computed for
            // the first node of a type is therefore reused for every later node with that type
            // name.
            string cacheKey = strIsLeftSide + CACHE_KEY_SEPARATOR + isFast.ToString() + CACHE_KEY_SEPARATOR + node.NodeType.Name ;//ASSUMPTION - all attributes of a node type are same list

            return cacheKey;
        }
        private string BuildDesignationStringExt(INode node, Boolean? isLeftSide, bool isFast)
        {
            
            INodeType nodeType = node.NodeType;
            IAttributeDefinitionCollection primaryAttributeDefinitionCollection=null;
            string cacheKey = GetCacheKey(node, isLeftSide, isFast);

            if (!(cache.TryGetValue(cacheKey, out primaryAttributeDefinitionCollection)))
            {
				//build the collection from scratch this is the primary time
				if (isFast)
				{
					primaryAttributeDefinitionCollection = GetStorageNodeDesignationFast(node);
				} 
				// A non-null fast list is cached exactly as returned, skipping the fix-up hook and
				// the name sort.
				if (primaryAttributeDefinitionCollection == null)
				{
					if (nodeType.PrimaryAttributeDefinitions != null)
					{
						primaryAttributeDefinitionCollection = nodeType.PrimaryAttributeDefinitions;
					}
					else
					{
						// When no primary definitions are declared, the primary list is gathered
						// from all attribute definitions flagged IsPrimaryKey, in their existing
						// order until the sort below.
						IAttributeDefinitionCollection attributeDefinitionCollection = nodeType.AttributeDefinitions;
						primaryAttributeDefinitionCollection = new AttributeDefinitionCollection();
						for (int i = 0; i < attributeDefinitionCollection.Count; i++)
						{
							IAttributeDefinition attributeDefinition = attributeDefinitionCollection[i];
							if(attributeDefinition.IsPrimaryKey)
							{
								primaryAttributeDefinitionCollection.Add( attributeDefinition );
							}
						}
					}

					primaryAttributeDefinitionCollection = FixPrimaryAttributesDefinitions(node, primaryAttributeDefinitionCollection, isLeftSide);
					// Sorting by name fixes the order of values in the string, whatever order the
					// definitions were declared in.
					primaryAttributeDefinitionCollection.Sort(new AttributeDefinitionNameComparer());
				}
               // This is reached only after a miss, so Add cannot hit the duplicate-key error. If
               // the cache is full, this call evicts the oldest entry.
               cache.Add(cacheKey,primaryAttributeDefinitionCollection);
            }
            
            // The attribute list comes from the cache, but the values are always read from the
            // current node.
            StringBuilder compareString = GetDesignationData(node, primaryAttributeDefinitionCollection);
            
            return compareString.ToString();
        }
        #endregion private methods

        #region IBomNodeDesignatorMembers
        public string BuildDesignationString(INode node)
        {
            return BuildDesignationStringExt(node, null, false);
        }

        public string BuildOneSideDesignationString(INode node, Boolean isLeftSide)
        {
            
            return BuildDesignationStringExt(node, isLeftSide,false);
        }

        public string BuildStorageDesignationStringFast(INode node)
        {
            return BuildDesignationStringExt(node,null, true);
        }
        #endregion
        #region data members
        private const char VALUE_PAD_CHAR = ' ';
        private const string ELEMENT_SEPARATOR = "||";
        private const string CACHE_KEY_SEPARATOR = "||";
        private IBomNodeCompareFactory compareFactory;
        private int maxNodeTypeLength;
        /// <summary>
        /// Holds one attribute definition list per cache key; its size limit is exposed through
        /// CacheSize.
        /// </summary>
        ExtendedCache<string, IAttributeDefinitionCollection> cache = new ExtendedCache<string, IAttributeDefinitionCollection>();
        #endregion
    }
}
