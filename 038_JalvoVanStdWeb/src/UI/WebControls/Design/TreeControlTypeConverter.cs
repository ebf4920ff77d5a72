namespace JalvoVan.Std.Web.UI.WebControls.Design
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using JalvoVan.Std.Web.UI.WebControls.Bookmarks;
	using JalvoVan.Std.Web.UI.WebControls.ObjectTreeGrid;
	using JalvoVan.Std.Web.UI.WebControls.RecentlyUsed;
	using JalvoVan.Std.Web.UI.WebControls.TreeGrid;

	/// <summary>
	/// This class is the converter responsible for listing on the UI the TreeControl components and
	/// to convert it's value to string
	/// </summary>
	public class TreeControlTypeConverter : StringConverter
	{
		public TreeControlTypeConverter() : base()
		{
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Non-exclusive, so a designer may also type an ID that is not in the list.
			return false;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// Without a container there are no sibling components to list, so no standard values
			// are offered.
			if (context == null || context.Container == null)
				return null;

			object[] values = GetControls(context.Container);
			// GetControls never returns null, so an empty result gives an empty list rather than
			// null.
			if (values != null)
				return new StandardValuesCollection(values);
			return null;
		}

		/// <summary>
		/// This method iterates over the components in container, and checks if they are of type:
		/// <see cref="TreeGrid"/>, <see cref="ObjectTreeGrid"/>, <see cref="BookmarksDisplay"/> and 
		/// <see cref="RecentlyUsedGrid"/>, if yes gets it's ID property, sorts them and returns an object 
		/// array with them.
		/// If no objects that fit this criteria are found, return object[0]
		/// </summary>
		private object[] GetControls(IContainer container)
		{
			ComponentCollection components = container.Components;

			ArrayList strings = new ArrayList();
			System.Web.UI.Control control;

			foreach (IComponent cmp in components)
			{
				if (cmp is System.Web.UI.Control)
				{
					control = cmp as System.Web.UI.Control;
					// Controls without an ID cannot be referenced by name, so they are skipped.
					if (control.ID != null && control.ID.Length > 0)
					{
						TreeGrid tree = control as TreeGrid;
						ObjectTreeGrid otree = control as ObjectTreeGrid;
						BookmarksDisplay bookmarks = control as BookmarksDisplay;
						RecentlyUsedGrid recently = control as RecentlyUsedGrid;

						if (tree != null || otree != null || bookmarks != null || recently != null)
                            strings.Add(string.Copy(control.ID));
					}
				}
			}

            // Sorted with the default comparer so the dropdown shows IDs in a stable order, e.g.
            // "Tree2" before "TreeA".
            strings.Sort(Comparer.Default);

			return strings.ToArray();
		}
	}
}
