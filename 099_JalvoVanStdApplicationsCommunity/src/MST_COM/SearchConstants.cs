/*
 * Defines search-kind and sort-order enums, plus instance properties that return each enum value
 * as a short, so callers read these codes through a SearchConstants object.
 */
namespace JalvoVan.Std.Applications.CommunityWorkspace.MST_COM
{
	public class SearchConstants
	{
		public SearchConstants()
		{
		}

		public enum satSearchAttributeTypeEnum
		{
			satQuick = 1,
			satAdvanced = 2
		}

		public short QuickSearchType
		{
			get {return (short)satSearchAttributeTypeEnum.satQuick;}
		}

		public short AdvancedSearchType
		{
			get {return (short)satSearchAttributeTypeEnum.satAdvanced;}
		}

		public enum sotSearchOrderTypeEnum
		{
			/// <summary>
			/// The sign gives the direction: -1 sorts descending, 1 ascending, and 0 means no
			/// ordering.
			/// </summary>
			sotDescending = -1,
			sotNone = 0,
			sotAscending = 1
		}

		public short DescendingOrdering
		{
			get {return (short)sotSearchOrderTypeEnum.sotDescending;}
		}

		public short NoneOrdering
		{
			get {return (short)sotSearchOrderTypeEnum.sotNone;}
		}

		public short AscendingOrdering
		{
			get {return (short)sotSearchOrderTypeEnum.sotAscending;}
		}
	}
}
