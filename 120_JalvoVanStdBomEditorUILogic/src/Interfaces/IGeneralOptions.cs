/*
 * Read-write general options: colours for added, modified and replaced items, and the node expand
 * level. The expand level is an ExpandLevel value, unlike the plain int that the options UI takes.
 */
using System.Drawing;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.UI.Logic;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
  /// <summary>
  /// Summary description for IGeneralOptions.
  /// </summary>
  public interface IGeneralOptions
  {
    #region Properties

    Color AddedItemColor
    {
      get;
      set;
    }

    Color ModifiedItemColor
    {
      get;
      set;
    }

		Color ReplacedItemColor
		{
			get;
			set;
		}
		ExpandLevel NodeExpandLevel
		{
			get;
			set;
		}

	  #endregion Properties
  }
}
