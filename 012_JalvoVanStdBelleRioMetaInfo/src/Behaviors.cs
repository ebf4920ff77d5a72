/*
 * Holds behaviors in a NameValueCollection keyed by behavior name, and its indexers cast stored
 * objects back to IBehavior. Add silently skips a name that is already present instead of
 * throwing. Contains is a test for a non-null lookup by name.
 */
using System.Collections.Specialized;

using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.BelleRio.MetaInfo
{
	/// <summary>
	/// NameValueCollection with a strongly typed to be returned as the Indexer
	/// </summary>
	public class Behaviors : NameValueCollection, IBehaviors
	{
		internal Behaviors()
		{
		}
		#region Indexers

		public new IBehavior this[int index]
		{
			get
			{
				return (IBehavior)this.BaseGet(index);
			}
		}
		
        public new IBehavior this[string name]
		{
			get
			{
				return (IBehavior)this.BaseGet(name);
			}
		}

		#endregion
		#region Methods
		
		internal void Add(IBehavior behavior)
		{
            if (!Contains(behavior.Name))
            {
                this.BaseAdd(behavior.Name, behavior);
            }
		}
		public new string[] Keys
		{
			get
			{
				return this.BaseGetAllKeys();
			}
		}

		internal void RemoveAt(int index)
		{
            this.BaseRemoveAt(index);
		}

        public bool Contains(string name)
        {
            // BaseGet returns null for an unknown name, so null here means absent.
            bool contains = (this[name] != null);
           
            return contains;
        }

		#endregion
    }
}
