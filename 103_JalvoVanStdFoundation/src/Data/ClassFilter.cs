namespace JalvoVan.Std.Foundation.Data
{
	using System.Collections.Specialized;

	/// <summary>
	/// Which classes a view offers: those named or having one of the behaviours named, or, with
	/// Include false, all but those.
	/// </summary>
	public class ClassFilter
	{
		private bool include;
		private readonly StringCollection classNames = new StringCollection();
		private readonly StringCollection classBehaviorNames = new StringCollection();

		public bool Include
		{
			get { return include; }
			set { include = value; }
		}

		public StringCollection ClassNames
		{
			get { return classNames; }
		}

		public StringCollection ClassBehaviorNames
		{
			get { return classBehaviorNames; }
		}
	}
}
