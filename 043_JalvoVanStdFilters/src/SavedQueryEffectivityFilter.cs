using System;
using System.Collections.Generic;
using JalvoVan.Std.Filters.Interfaces;

namespace JalvoVan.Std.Filters
{
	/// <summary>
	/// A saved query of the user (or a public one) used as filter; the provider lists the
	/// queries, SelectedFilterId names the one chosen (0: none).
	/// </summary>
	public class SavedQueryEffectivityFilter : ISavedQueryFilterDefinition
	{
		private readonly ISavedQueryFilterProvider savedQueryFilterProvider;
		private bool showPublicFilters;
		private int selectedFilterId;

		public SavedQueryEffectivityFilter(bool showPublicFilters, ISavedQueryFilterProvider savedQueryFilterProvider, int selectedFilterId)
		{
			this.showPublicFilters = showPublicFilters;
			this.savedQueryFilterProvider = savedQueryFilterProvider;
			this.selectedFilterId = selectedFilterId;
		}

		public ISavedQueryFilterProvider SavedQueryFilterProvider
		{
			get { return savedQueryFilterProvider; }
		}

		public bool ShowPublicFilters
		{
			get { return showPublicFilters; }
			set { showPublicFilters = value; }
		}

		public int SelectedFilterId
		{
			get { return selectedFilterId; }
			set { selectedFilterId = value; }
		}

		/// <summary>
		/// The provider's filters (with the public ones when ShowPublicFilters), sorted by name.
		/// </summary>
		public ISavedQueryFilterItem[] GetFilters()
		{
			return GetFilters(savedQueryFilterProvider, showPublicFilters);
		}

		internal static ISavedQueryFilterItem[] GetFilters(ISavedQueryFilterProvider provider, bool showPublicFilters)
		{
			List<SavedQueryFilterItem> items = new List<SavedQueryFilterItem>();
			if (provider != null)
				foreach (KeyValuePair<int, string> filter in provider.GetFilters(showPublicFilters))
					items.Add(new SavedQueryFilterItem(filter.Key, filter.Value));
			items.Sort((a, b) => a.CompareTo(b));
			return items.ToArray();
		}

		public bool IsEmpty()
		{
			return selectedFilterId <= 0;
		}
	}

	/// <summary>
	/// Editable copy of a saved-query filter: edits stay local until ApplyChanges.
	/// </summary>
	public class SavedQueryEffectivityFilterDecorator : IEditableFilterDefinition, ISavedQueryFilterDefinition
	{
		private readonly ISavedQueryFilterDefinition sourceFilter;
		private bool showPublicFilters;
		private int selectedFilterId;

		public SavedQueryEffectivityFilterDecorator(ISavedQueryFilterDefinition filter)
		{
			sourceFilter = filter;
			CancelChanges();
		}

		public bool ShowPublicFilters
		{
			get { return showPublicFilters; }
			set { showPublicFilters = value; }
		}

		public int SelectedFilterId
		{
			get { return selectedFilterId; }
			set { selectedFilterId = value; }
		}

		/// <summary>
		/// The filters as listed with the edited ShowPublicFilters.
		/// </summary>
		public ISavedQueryFilterItem[] GetFilters()
		{
			SavedQueryEffectivityFilter source = sourceFilter as SavedQueryEffectivityFilter;
			return source == null ? sourceFilter.GetFilters() : SavedQueryEffectivityFilter.GetFilters(source.SavedQueryFilterProvider, showPublicFilters);
		}

		public void ApplyChanges()
		{
			sourceFilter.ShowPublicFilters = showPublicFilters;
			sourceFilter.SelectedFilterId = selectedFilterId;
		}

		public void CancelChanges()
		{
			showPublicFilters = sourceFilter.ShowPublicFilters;
			selectedFilterId = sourceFilter.SelectedFilterId;
		}

		public bool IsEmpty()
		{
			return selectedFilterId <= 0;
		}
	}
}
