using System.Windows.Forms;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using Excel = Microsoft.Office.Interop.Excel;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
}
