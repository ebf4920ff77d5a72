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

		/// <summary>
		/// Each property returns the same number as its enum member, as a short, for clients that
		/// cannot reach enumeration values. Keep both in step when changing either.
		/// </summary>
		public short QuickSearchType
		{
			get {var returnValue = (short)1; return returnValue;}
		}

		public short AdvancedSearchType
		{
			get {var returnValue = (short)2; return returnValue;}
		}

		public enum sotSearchOrderTypeEnum
		{
			sotDescending = -1,
			sotNone = 0,
			sotAscending = 1
		}

		/// <summary>
		/// Mirrors sotDescending; the sign carries the direction.
		/// </summary>
		public short DescendingOrdering
		{
			get {var returnValue = (short)(-1); return returnValue;}
		}

		public short NoneOrdering
		{
			get {var returnValue = (short)(0); return returnValue;}
		}

		public short AscendingOrdering
		{
			get {var returnValue = (short)(1); return returnValue;}
		}
	}
}
