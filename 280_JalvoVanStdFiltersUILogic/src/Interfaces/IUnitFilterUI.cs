namespace JalvoVan.Std.Filters.UI.Logic.Interfaces
{
	/// <summary>
	/// The view of a unit effectivity filter (as 082's DisplayFilterUI implements it): the option
	/// list (no filter / range) and the two bounds.
	/// </summary>
	public interface IUnitFilterUI
	{
		bool Disabled { get; set; }
		int UnitFilterOptionsIndex { get; set; }
		string UnitFrom { get; set; }
		string UnitTo { get; set; }
		void SetUnitEffectivityPattern(string value);
		void SetUnitOptions(string[] unitOptions);
		void EnableUnitOptions(bool enable);
		void EnableUnitFrom(bool enable);
		void EnableUnitTo(bool enable);
	}
}
