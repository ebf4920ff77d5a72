/*
 * Color editor settings whose display text is empty for every color value.
 */
using System.Drawing;
using DevExpress.XtraEditors.Repository;

namespace JalvoVan.Std.Bom.UI
{
	public class BomRepositoryColorEdit : RepositoryItemColorEdit
	{
        protected override string GetColorDisplayText(Color editValue)
        {
            return string.Empty;
        }      
	}
}
