/*
 * Renders a Tree on the design surface by wrapping a separate preview Tree, filled with sample
 * nodes, in a ScrollPane. When PageSize or AllowPaging changes, the sample nodes are rebuilt so
 * the preview can show paging. A type converter also offers the site names of relation-set
 * components as suggestions for a data source property.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Web;
using System.Web.UI.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using JalvoVan.Std.Web.UI.WebControls.Tree;


namespace JalvoVan.Std.Web.UI.WebControls.Design
{
	internal class TreeDesigner: GenericDesigner
	{
		private JalvoVan.Std.Web.UI.WebControls.Tree.Tree tree;

		private JalvoVan.Std.Web.UI.WebControls.Tree.Tree TreeControl
		{
			get {
				if (tree ==null)
				{
					tree = new JalvoVan.Std.Web.UI.WebControls.Tree.Tree();
				}
				return tree;
			}
		}

		/// <summary>
		/// Clears the roots, then adds three roots with the texts Root1 to Root3. The first root
		/// gets one child, and the first two roots are expanded.
		/// </summary>
		private void CreateNodes()
		{
			TreeControl.Roots.Clear();
			TreeControl.Roots.Add("Root1").Text  = "Root1";
			TreeControl.Roots.Add("Root1").Text  = "Root2";
			TreeControl.Roots.Add("Root1").Text  = "Root3";
			// Reading the field directly works because the TreeControl calls above have already
			// created it.
			INode Root = tree.Roots[0];
			Root.Children.Add("Child1").Text = "Child1";
			TreeControl.Roots[1].Expand();
			Root.Expand();
		}

		private void CreateNodesForPaging()
		{
			CreateNodes();
			// Adds PageSize*2 extra roots after the three samples. For example, PageSize 10 adds
			// Root4 to Root23, for 23 roots in all.
			for(int i = 0; i < (TreeControl.PageSize * 2); i++)
			{
				string itemString = "Root{0}";
				itemString = string.Format(itemString,(i + 4));
				TreeControl.Roots.Add(itemString).Text  = itemString;
			}
		}

		public override void OnComponentChanged(object sender,ComponentChangedEventArgs ce)
		{
			JalvoVan.Std.Web.UI.WebControls.Tree.Tree thisTree = ((JalvoVan.Std.Web.UI.WebControls.Tree.Tree)Component );
			// Only changes to the two paging properties rebuild the sample nodes. The base handler
			// runs for every change.
			if (ce.Member != null && ("PageSize".Equals(ce.Member.Name) || "AllowPaging".Equals(ce.Member.Name)))
			{
				if (thisTree.AllowPaging)
				{
					CreateNodesForPaging();
				}
				else
				{
					CreateNodes();
				}
			}
			base.OnComponentChanged( sender, ce);

		}

		protected override Control CreateChildControls()
		{
			// The ScrollPane and its nested preview Tree are created once and reused. OnRender
			// needs this to have happened first.
			if (scrollPane ==null)
			{
				scrollPane = new ScrollPane();
				scrollPane.Controls.Add(TreeControl);
			}
			return scrollPane;
		}

		private ScrollPane scrollPane;

		protected override void OnRender()
		{
			// Styles are reset before they are applied, so a style removed from the component also
			// disappears from the preview.
			scrollPane.ControlStyle.Reset();
			scrollPane.ApplyStyle(((WebControl)Component).ControlStyle);

			TreeControl.ControlStyle.Reset();
			TreeControl.ApplyStyle( ((JalvoVan.Std.Web.UI.WebControls.Tree.Tree)Component).ControlStyle);

			if (TreeControl.Roots.Count <1 )
			{
				CreateNodes();
			}

			int width;
			if (!TreeControl.Width.IsEmpty)
			{
				if (!(TreeControl.Width.Type.Equals(UnitType.Percentage)))
				{
					// A fixed width is taken from the scroll pane and reduced by 20 so the tree
					// fits inside it. For example, a 300px pane gives a 280px tree. Widths below
					// 20, and percentage widths, are left unchanged.
					width = Convert.ToInt32(scrollPane.Width.Value);
					
					if (width >19)
					{
						TreeControl.Width  = (Unit) (width-20);
					}
				}
			}

			if (!TreeControl.Height.IsEmpty)
			{
				if (!( TreeControl.Height.Type.Equals(UnitType.Percentage)))
				{
					int height =Convert.ToInt32(scrollPane.Height.Value);
					
					if (height >19)
					{
						TreeControl.Height  = (Unit) (height -20);
					}
				}
			}
			TreeControl.DataBind();
		}

	}


	public class TreeGridDataSourceConverter: TypeConverter
	{
		#region overridden methods from TypeConverter

		/// <summary>
		/// Returns the site names of the relation set components for the dropdown list
		/// </summary>
		public override  StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{	
			// Collects the site name of each component in the container that implements
			// IRelationSet.
			ArrayList dataSourceNames = new ArrayList();
			foreach(IComponent component in context.Container.Components )
			{				
				if (component is Std.Foundation.Data.Relation.IRelationSet)
				{
					dataSourceNames.Add(component.Site.Name);
				}
			}

			return new StandardValuesCollection(dataSourceNames);
		}

		public override bool  GetStandardValuesExclusive(ITypeDescriptorContext context)
		{	
			//No values in List but Textbox
			return false;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{	
			return true;
		}

		#endregion
	}
}
