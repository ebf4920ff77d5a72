/*
 * Stores the settings of a revision filter: two strings and an option, all freely settable with no
 * change notification. IsEmpty treats the filter as empty only when nothing at all is set.
 */
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Data;

namespace JalvoVan.Std.Filters
{
	public class RevisionEffectivityFilter : IRevisionEffectivityDefinition
	{
		private string partstate;
		private string partphase;
		private RevisionEffectivityOptionsEnum options;

        public RevisionEffectivityFilter(string partstate, string partphase, RevisionEffectivityOptionsEnum options)
		{
			this.partstate = partstate;
			this.partphase = partphase;
		    this.options = options;
		}

		#region IRevisionEffectivityDefinition Members

		public string PartState
		{
			get { return partstate; }
			set { partstate = value; }
		}

		public string PartPhase
		{
			get { return partphase; }
			set { partphase = value; }
		}

		public RevisionEffectivityOptionsEnum Options
		{
			get { return options; }
			set { options = value; }
		}
		#endregion
		#region IFilterDefinition Members

		/// <summary>
		/// For example, option NoFilter with PartState set to any non-null string returns false;
		/// all three must be unset for true.
		/// </summary>
		public bool IsEmpty()
		{
            if (options != RevisionEffectivityOptionsEnum.NoFilter) return false;
            if (partstate != null) return false;
            if (partphase != null) return false;
			
			return true;
		}
		#endregion
	}
}
