/*
 * Collection editor for TreeGrid column lists that offers five column kinds. The constructor fills
 * a fixed type array that CreateNewItemTypes hands to the base editor. CreateInstance then builds
 * a new object for whichever of those five types is requested, picking the match by exact type
 * comparison.
 */
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.ComponentModel.Design;
using System;

namespace JalvoVan.Std.Web.UI.WebControls.Design
{
  public class ColumnInfoCollectionEditor : CollectionEditor
  {
    /// <summary>
    /// Filled once in the constructor; the same array is returned on every CreateNewItemTypes call.
    /// </summary>
    private Type[] supportedTypes;
    public ColumnInfoCollectionEditor(Type type) : base(type) 
    {
      supportedTypes= new Type[5] 
				{
					typeof(WebControls.TreeGrid.ColumnInfo.ButtonColumnInfo), 
					typeof(WebControls.TreeGrid.ColumnInfo.BoundColumnInfo), 
					typeof(WebControls.TreeGrid.ColumnInfo.HyperLinkColumnInfo), 
					typeof(WebControls.TreeGrid.ColumnInfo.ImageColumnInfo),
					typeof(WebControls.TreeGrid.ColumnInfo.TemplateColumnInfo)
				};

    }
    
    protected override Type[] CreateNewItemTypes()
    { 
      return supportedTypes; 
    }
    /// <summary>
    /// Matching uses Type.Equals, so a subclass of a listed type matches no branch and reaches the
    /// exception below.
    /// </summary>
    protected override object CreateInstance(System.Type itemType) 
    {
      if (itemType.Equals(typeof(WebControls.TreeGrid.ColumnInfo.BoundColumnInfo)))
        return new WebControls.TreeGrid.ColumnInfo.BoundColumnInfo();
      else if (itemType.Equals(typeof(WebControls.TreeGrid.ColumnInfo.ButtonColumnInfo)))
        return new WebControls.TreeGrid.ColumnInfo.ButtonColumnInfo();
      else if (itemType.Equals(typeof(WebControls.TreeGrid.ColumnInfo.HyperLinkColumnInfo)))
        return new WebControls.TreeGrid.ColumnInfo.HyperLinkColumnInfo();
      else if (itemType.Equals(typeof(WebControls.TreeGrid.ColumnInfo.ImageColumnInfo)))
        return new WebControls.TreeGrid.ColumnInfo.ImageColumnInfo();
      else if (itemType.Equals(typeof(WebControls.TreeGrid.ColumnInfo.TemplateColumnInfo)))
        return new WebControls.TreeGrid.ColumnInfo.TemplateColumnInfo();
      throw new Exception();

    }
  }
}
