namespace JalvoVan.Std.Filters.UI.Logic.Interfaces
{
	/// <summary>A view of a filter (as 082's DisplayFilterUI implements it), handed out by the filter panel.</summary>
	public interface IFilterUI
	{
	}

	/// <summary>The view of a revision filter (state and phase).</summary>
	public interface IRevisionFilterUI
	{
		bool Disabled { get; set; }
	}

	/// <summary>The view of a date effectivity filter.</summary>
	public interface IDateFilterUI
	{
		bool Disabled { get; set; }
	}
}
