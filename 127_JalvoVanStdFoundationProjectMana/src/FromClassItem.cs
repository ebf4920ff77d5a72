using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Foundation.Data.Queries;

namespace JalvoVan.Std.Foundation.ProjectManagement {
	/// <summary>
	/// Summary description for FromClassItem.
	/// </summary>
	internal class FromClassItem : IFromItem {
		/// <summary>
		/// The class being queried; ClassId is read from it on every call, so it must not be null.
		/// </summary>
		private ISmClass superClass;
		
		internal FromClassItem(ISmClass superClass){
			this.superClass = superClass;
		}

		/// <summary>
		/// SmClass object
		/// </summary>
		public ISmClass SmClass {
			get {return superClass;}
			// Setters are empty: assignments are silently ignored and the wrapped class never
			// changes.
			set {}
		}

		///<summary>
		///ClassId for the SmClass
		///</summary>
		public int ClassId {
			get {return superClass.ClassId;}
			set {}
		}

		///
		/// <summary>alias (empty, not relevant)
		///</summary>
		public string Alias {
			// A class item has no alias, so an empty string is always returned.
			get {return "";}
			set {}
		}
	}
}
