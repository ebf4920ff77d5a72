using System;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Data.JalvoVan.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Data.JalvoVan
{
	/// <summary>
	/// What a filter sets on one role of a PLM query (the linked class or the link class):
	/// revision rule, state and phase, effectivity dates and units, saved query.
	/// </summary>
	public class ClassFilter
	{
		public RevisionFilterEnum RevisionFilter;
		public int StateID;
		public int PhaseId;
		public DateTime? DateFrom;
		public DateTime? DateTo;
		public bool AllowOverlapping;
		public string UnitFrom;
		public string UnitTo;
		public int SavedQueryId;
	}

	/// <summary>
	/// A filter condition of a PLM query: its settings go to the filters of the query's linked
	/// class and link class.
	/// </summary>
	public abstract partial class BaseFiltersQueryCondition : IQueryCondition
	{
		protected readonly IJalvoVanQueryDefinition queryDefinition;
		protected readonly ClassFilter secondClassFilter = new ClassFilter();
		protected readonly ClassFilter linkClassFilter = new ClassFilter();

		protected BaseFiltersQueryCondition(IJalvoVanQueryDefinition queryDefinition)
		{
			this.queryDefinition = queryDefinition;
		}

		public ClassFilter SecondClassFilter { get { return secondClassFilter; } }
		public ClassFilter LinkClassFilter { get { return linkClassFilter; } }
	}

	/// <summary>Links effective between two dates.</summary>
	public class JalvoVanDateEffectivityQueryCondition : BaseFiltersQueryCondition, IDateEffectivityQueryCondition
	{
		public JalvoVanDateEffectivityQueryCondition(IJalvoVanQueryDefinition queryDefinition) : base(queryDefinition) { }

		public DateTime From { get { return linkClassFilter.DateFrom.GetValueOrDefault(); } set { linkClassFilter.DateFrom = value; } }
		public DateTime To { get { return linkClassFilter.DateTo.GetValueOrDefault(); } set { linkClassFilter.DateTo = value; } }
		public bool AllowOverlapping { get { return linkClassFilter.AllowOverlapping; } set { linkClassFilter.AllowOverlapping = value; } }
	}

	/// <summary>Links effective for a unit range.</summary>
	public class JalvoVanUnitEffectivityQueryCondition : BaseFiltersQueryCondition, IUnitEffectivityQueryCondition
	{
		public JalvoVanUnitEffectivityQueryCondition(IJalvoVanQueryDefinition queryDefinition) : base(queryDefinition) { }

		public string From { get { return linkClassFilter.UnitFrom; } set { linkClassFilter.UnitFrom = value; } }
		public string To { get { return linkClassFilter.UnitTo; } set { linkClassFilter.UnitTo = value; } }
	}

	/// <summary>Linked objects found by a saved query of the user.</summary>
	public class JalvoVanSavedQueryEffectivityQueryCondition : BaseFiltersQueryCondition, ISavedQueryEffectivityCondition
	{
		public JalvoVanSavedQueryEffectivityQueryCondition(IJalvoVanQueryDefinition queryDefinition) : base(queryDefinition) { }

		public int FilterId { get { return secondClassFilter.SavedQueryId; } set { secondClassFilter.SavedQueryId = value; } }
	}

	/// <summary>An object a reference attribute may point at: its id and the text shown for it.</summary>
	public class ReferenceObject
	{
		private readonly int id;
		private readonly string text;

		public ReferenceObject(ISmClassReferenceObject referenceObject)
		{
			id = referenceObject.ID;
			text = referenceObject.DisplayValue;
		}

		public int ID { get { return id; } }
		public string Text { get { return text; } }

		public override string ToString() { return text; }
	}
}
