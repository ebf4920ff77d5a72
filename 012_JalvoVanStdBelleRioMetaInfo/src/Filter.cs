using JalvoVan.Std.Interop.JalvoVan.SmApplic;

using JalvoVan.Std.BelleRio.MetaInfo.Serializable;

namespace JalvoVan.Std.BelleRio.MetaInfo
{
	/// <summary>
	/// Implementation of IFilter.
	/// Provides filters capabilities:
	/// NodeTypeFilter - filter node types.
	/// BehaviorFilter - filter instances by behaviors.
	/// AuthorizationFilter - filter node types by user permissions.
	/// </summary>
	public class Filter : IFilter
	{
		private INodeTypeFilterProvider nodeTypeFilter;
		private IBehaviorFilterProvider behaviorFilter;
		private IAuthorizationFilterProvider authorizationFilter;
		private IAttributeFilterProvider attributeFilter;

		private ISmSession smSession;
		
		/// <summary>
		/// Every sub-filter starts empty or off, so a new filter lets everything through until
		/// configured.
		/// </summary>
		private Filter(ISmSession smSession)
		{
			this.smSession = smSession;
			this.nodeTypeFilter = global::JalvoVan.Std.BelleRio.MetaInfo.NodeTypeFilter.Create();
			this.behaviorFilter = global::JalvoVan.Std.BelleRio.MetaInfo.BehaviorFilter.Create();
			// The authorization filter keeps the same session, which it uses for its permission
			// lookups.
			this.authorizationFilter = global::JalvoVan.Std.BelleRio.MetaInfo.AuthorizationFilter.Create(smSession);
			this.attributeFilter = AttributeFilterProvider.Create();
		}

		#region IFilter Members

		public INodeTypeFilterProvider NodeTypeFilter
		{
			get
			{
				return this.nodeTypeFilter;
			}
		}

		public IBehaviorFilterProvider BehaviorFilter
		{
			get
			{
				return this.behaviorFilter;
			}
		}

		public IAuthorizationFilterProvider AuthorizationFilter
		{
			get
			{
				return this.authorizationFilter;
			}
		}

		public IAttributeFilterProvider AttributeFilter
		{
			get
			{
				return this.attributeFilter;
			}
		}
		#endregion

		/// <summary>
		/// This hash forms part of the cache keys; two filters with the same settings give the same
		/// key and share cached entries.
		/// </summary>
		public override int GetHashCode()
		{
			return unchecked(((this.authorizationFilter.GetHashCode() * 31 +
			this.nodeTypeFilter.GetHashCode()) * 31 +
			this.behaviorFilter.GetHashCode()) * 31 +
			this.attributeFilter.GetHashCode());
		}

		/// <summary>
		/// MetaInfoFactory reads the session through this, so only filters made by Create can be
		/// passed to it.
		/// </summary>
		internal ISmSession SmSession
		{
			get
			{
				return this.smSession;
			}
		}

		public static IFilter Create(ISmSession smSession)
		{
			return new Filter(smSession);
		}
	}
}
