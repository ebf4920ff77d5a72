/*
 * Holds shared logging values for the Bom code: two text markers for the start and end of a traced
 * step, and one static Context for each area, each built from a dotted name string. Callers read
 * these static members directly. The empty constructor stores nothing, so no setup call is needed
 * first.
 */
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Bom
{
    public class BomLogger
    {
        /// <summary>
        /// Both markers begin with a space and a dash, so appending one to a step name gives text
        /// such as "Load - Start: " followed by details.
        /// </summary>
        public const string strStart = " - Start: ";
        public const string strEnd = " - End ";

        public BomLogger()
        {
        }

        /// <summary>
        /// Static fields are created once, before the class is first used; the names nest by dot
        /// from this root down to the editor logic areas.
        /// </summary>
        public static Context elcBom = new Context("JalvoVan.Std.Bom");
        public static Context elcBomJalvoVan = new Context("JalvoVan.Std.Bom.JalvoVan");
        public static Context elcBomUI = new Context("JalvoVan.Std.Bom.UI");
        public static Context elcBomUILogic = new Context("JalvoVan.Std.Bom.UI.Logic");
        public static Context elcApplicationsBomEditor = new Context("Jalvovan.Std.Applications.Bom.Editor");
        public static Context elcBomEditorJalvoVan = new Context("JalvoVan.Std.Bom.Editor.JalvoVan");
        public static Context elcBomEditorUI = new Context("JalvoVan.Std.Bom.Editor.UI");
        public static Context elcBomEditorUILogic = new Context("JalvoVan.Std.Bom.Editor.UI.Logic");
        public static Context elcBomEditorUITreeView = new Context("JalvoVan.Std.Bom.Editor.UI.Logic.TreeView");
        public static Context elcBomEditorUIChangesHistory = new Context("JalvoVan.Std.Bom.Editor.UI.Logic.ChangesHistory");
        public static Context elcBomEditorUIDetailView = new Context("JalvoVan.Std.Bom.Editor.UI.Logic.DatailView");
        public static Context elcBomEditorUIFindItem = new Context("JalvoVan.Std.Bom.Editor.UI.Logic.FindItem");
        public static Context elcBomEditorUIExport = new Context("JalvoVan.Std.Bom.Editor.UI.Logic.Export");
        public static Context elcBomEditorUISummary = new Context("JalvoVan.Std.Bom.Editor.UI.Logic.Summary");
        public static Context elcBomEditorUICopyTool = new Context("JalvoVan.Std.Bom.Editor.UI.Logic.CopyTool");
    }
}
