namespace JalvoVan.Std.Foundation.Constants
{
	/// <summary>The generic project's ids as the pages pass them ("no project chosen yet"; the save page tests the same values).</summary>
	public class Classes
	{
		public const string Project = "S_001";
	}

	public class Objects
	{
		public const string Project = "S_002";
	}
}
