using System.Collections.Generic;
using JalvoVan.Std.Filters.Interfaces;
using JalvoVan.Std.Filters.UI.Logic.Interfaces;

namespace JalvoVan.Std.Filters.UI.Logic
{
	/// <summary>
	/// Edits the definitions of a filter on editable copies (FilterDefinitionDecorator): the views
	/// show the copies, ApplyChanges writes the copies to the filter's definitions, CancelChanges
	/// drops the edits.
	/// </summary>
	public class FilterEditorLogic
	{
		private readonly List<IEditableFilterDefinition> editables = new List<IEditableFilterDefinition>();
		private UnitFilterEditorLogic unitFilterLogic;

		public FilterEditorLogic(IFilter filter)
		{
			IFilterDefinitionDecorator decorator = new FilterDefinitionDecorator();
			foreach (IFilterDefinition definition in filter.Definitions)
			{
				IEditableFilterDefinition editable = decorator.DecorateFilterDefinition(definition);
				if (editable != null)
					editables.Add(editable);
			}
		}

		/// <summary>The editable copy of the filter's unit definition; null when it has none.</summary>
		public IUnitEffectivityDefinition UnitDefinition
		{
			get { return (IUnitEffectivityDefinition)editables.Find(e => e is IUnitEffectivityDefinition); }
		}

		/// <summary>Joins the unit view to the unit definition (a filter without one disables the view).</summary>
		public UnitFilterEditorLogic SetUnitFilterUI(IUnitFilterUI unitFilterUI)
		{
			unitFilterLogic = new UnitFilterEditorLogic(unitFilterUI, UnitDefinition);
			return unitFilterLogic;
		}

		public void ApplyChanges()
		{
			if (unitFilterLogic != null)
				unitFilterLogic.ReadView();
			foreach (IEditableFilterDefinition editable in editables)
				editable.ApplyChanges();
		}

		public void CancelChanges()
		{
			foreach (IEditableFilterDefinition editable in editables)
				editable.CancelChanges();
		}
	}

	/// <summary>
	/// Shows a unit definition in its view: the option index is the UnitEffectivityOptionsEnum
	/// value; the bounds are editable only for a range.
	/// </summary>
	public class UnitFilterEditorLogic
	{
		public static string[] UnitOptions = { "No Filter", "Range" };

		private readonly IUnitFilterUI view;
		private readonly IUnitEffectivityDefinition definition;

		public UnitFilterEditorLogic(IUnitFilterUI view, IUnitEffectivityDefinition definition)
		{
			this.view = view;
			this.definition = definition;
			view.SetUnitOptions(UnitOptions);
			view.Disabled = definition == null;
			view.EnableUnitOptions(definition != null);
			if (definition != null)
			{
				view.SetUnitEffectivityPattern(definition.UnitEffectivityPattern);
				view.UnitFrom = definition.UnitFrom;
				view.UnitTo = definition.UnitTo;
				view.UnitFilterOptionsIndex = (int)definition.UnitOptions;
			}
			OptionChanged();
		}

		/// <summary>The view calls this when the user picks another option.</summary>
		public void OptionChanged()
		{
			bool range = definition != null && view.UnitFilterOptionsIndex == (int)UnitEffectivityOptionsEnum.Range;
			view.EnableUnitFrom(range);
			view.EnableUnitTo(range);
		}

		/// <summary>Writes the view's option and bounds to the definition.</summary>
		public void ReadView()
		{
			if (definition == null)
				return;
			definition.UnitOptions = (UnitEffectivityOptionsEnum)view.UnitFilterOptionsIndex;
			definition.UnitFrom = view.UnitFrom;
			definition.UnitTo = view.UnitTo;
		}
	}
}

namespace JalvoVan.Std.Filters.UI.Logic
{
	/// <summary>The revision filter's editing: the state/phase lookup value that stands for no selection.</summary>
	public class RevisionFilterEditorLogic
	{
		public const string NoneValueForRevisionLookup = "-1";
	}
}
