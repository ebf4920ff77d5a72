using System;
using System.Reflection;
using JalvoVan.Std.Bom.Editor.UI.Logic;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.UI.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    /// <summary>
    /// Excel exporter implementation.
    /// </summary>
    public class TreeViewDataExcelExporter : ITreeViewDataExporter
    {
        private readonly IReferenceFactory referenceFactory;

        public TreeViewDataExcelExporter(IReferenceFactory referenceFactory)
        {
            this.referenceFactory = referenceFactory;
        }

        /// <summary>
        /// Exports data to Excel.
        /// </summary>
        /// <param name="dataProvider">An object encapsulating the export data capability.</param>
        public void Export(IExportDataProvider dataProvider, ITreeDataStorage treeDataStorage, string exportedFileName)
        {
            Excel._Application excel = null;
            Excel.Workbook workbook = null;
            Excel.Worksheet activeSheet = null;
            bool succeeded = false;
           
            try
            {
                excel = new Excel.ApplicationClass();
                // With alerts off, Excel raises no prompts, including any prompt on SaveAs to an
                // existing file.
                excel.DisplayAlerts = false;
                OpenSmartXla(excel);
                workbook = excel.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
                // The single-worksheet template gives exactly one sheet, addressed with Excel's
                // one-based index.
                activeSheet = (Excel.Worksheet)workbook.Sheets[1];

                activeSheet.Name = ValidateWorksheetName("To name by the assembly");
                // Every cell is text-formatted before writing, so values such as part numbers with
                // leading zeros are not converted to numbers.
                activeSheet.Cells.NumberFormat = "@";

                ExportDisplayAttributesHeaders(activeSheet, dataProvider);
                ExportData(activeSheet, dataProvider, treeDataStorage);

                // An empty file name leaves Excel open and visible for the user; otherwise the
                // workbook is saved, closed without saving again, and Excel quits.
                if (exportedFileName.Equals(string.Empty))
                {
                    excel.Visible = true;
                    excel.ScreenUpdating = true;
                }
                else
                {
                    activeSheet.SaveAs(exportedFileName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                    workbook.Close(false, Missing.Value, false);
                    excel.Quit();                
                }
                succeeded = true;
            }
            catch (COMException)
            {
                throw new TreeViewDataExportException((BomMessage)9612);
            }
            finally
            {
                if (excel != null && Marshal.IsComObject(excel))
                {
                    // On failure Excel is quit so no hidden instance remains. The workbook and
                    // sheet are released before the application object; range objects are not.
                    if (!succeeded)
                    {
                        try
                        {
                            excel.Quit();
                        }
                        catch (COMException)
                        {
                        }
                    }
                    if (activeSheet != null)
                    {
                        Marshal.ReleaseComObject(activeSheet);
                    }
                    if (workbook != null)
                    {
                        Marshal.ReleaseComObject(workbook);
                    }
                    Marshal.ReleaseComObject(excel);    
                }
            }
        }

        /// <summary>
        /// Exports data to Excel.
        /// </summary>
        /// <param name="dataProvider">An object encapsulating the export data capability.</param>
        public void Export(IExportDataProvider dataProvider, ITreeDataStorage treeDataStorage)
        {
            Export(dataProvider, treeDataStorage, string.Empty);
        }

        /// <summary>
        /// Export Bom structure to the worksheet.
        /// </summary>
        /// <param name="worksheet">Worksheet to use.</param>
        /// <param name="dataProvider">Bom structure to export.</param>
        /// <param name="treeDataStorage">Information about individual tree nodes.</param>
        private void ExportData(Excel.Worksheet worksheet, IExportDataProvider dataProvider, ITreeDataStorage treeDataStorage)
        {
            // Row 1 holds the headers; ExportNode increments before writing, so the root lands in
            // row 2.
            int lastRowIndex = 1;

            ExportNode(worksheet, ref lastRowIndex, dataProvider, dataProvider.ExportRoot, 1, treeDataStorage);            
        }

        /// <summary>
        /// Export single Bom structure node into Excel worksheet.
        /// </summary>
        /// <param name="worksheet">Worksheet to export node information to.</param>
        /// <param name="lastRowIndex">Current row index.</param>
        /// <param name="dataProvider">Structure data provider.</param>
        /// <param name="node">Structure node.</param>
        /// <param name="nodeLevel">Node level within the Bom structure.</param>
        /// <param name="treeDataStorage">Information about individual tree nodes.</param>
        private void ExportNode(Excel.Worksheet worksheet, ref int lastRowIndex, IExportDataProvider dataProvider, ITreeViewNode node, int nodeLevel, ITreeDataStorage treeDataStorage)
        {
            // The shared row counter is advanced before writing, so each node, children included,
            // occupies the next free row in depth-first order.
            lastRowIndex++;
            IDisplayAttributeDefinition[] displayAttributeDefinitions = dataProvider.ExportedAttributeDefinitions;
            int columnShift = 0;

            if (dataProvider.showLevelIndication)
            {
                worksheet.Cells[lastRowIndex, 1] = GetLevelString(nodeLevel);
                // With level markers, column 1 holds the stars and attributes begin at column 2;
                // without them they begin at column 1.
                columnShift = 2;
            }
            else
            {
                columnShift = 1;
            }

            for (int i = 0; i < displayAttributeDefinitions.Length; i++)
            {
                IDisplayAttributeDefinition definition = displayAttributeDefinitions[i];

                object attributeValue = node.DisplayNode.DisplayAttributes[definition.Id];

                // This compares references with string.Empty rather than content, so only that
                // exact instance skips the reference lookup.
                if ((definition.AttributeType == AttributeTypeEnum.Reference) && (attributeValue != string.Empty))
                {
                    attributeValue = referenceFactory.GetReferenceDisplayValue(definition.AttributeDefinition, attributeValue);
                }
                
                // A missing attribute key yields null here and ToString throws a
                // NullReferenceException.
                string attributeValueString = attributeValue.ToString();

                worksheet.Cells[lastRowIndex, i + columnShift] = attributeValueString;

                Excel.Range currentCell = (Excel.Range)worksheet.Cells[lastRowIndex, i + columnShift];

                // Accurate column width calculation is hard, make a rough estimate.
                int calculatedColumnWidth = (attributeValueString.Length / 5) * 4 + 5;

                // Columns only widen, so the width ends as the largest estimate across the header
                // and all rows.
                if (calculatedColumnWidth > Convert.ToDouble(currentCell.ColumnWidth))
                {
                    currentCell.ColumnWidth = calculatedColumnWidth;
                }
            }

            ITreeViewNode[] childNodes = dataProvider.GetChildren(node);

            // Children are exported one level deeper than their parent; the root is level 1.
            nodeLevel++;

            for (int i = 0; i < childNodes.Length; i++)
            {
                ExportNode(worksheet, ref lastRowIndex, dataProvider, childNodes[i], nodeLevel, treeDataStorage);
            }
        }

        /// <summary>
        /// Export data grid attribute column names.
        /// </summary>
        /// <param name="activeWorksheet">Worksheet to export attributes names.</param>
        /// <param name="dataProvider">Object encapsulating exported attributes metadata.</param>
        private static void ExportDisplayAttributesHeaders(Excel.Worksheet activeWorksheet, IExportDataProvider dataProvider)
        {
            int columnShift;
      
            if (dataProvider.showLevelIndication)
            {
                activeWorksheet.Cells[1, 1] = "Level";
                columnShift = 2;
            }
            else
            {
                columnShift = 1;
            }

            int x = 0;
            foreach (IDisplayAttributeDefinition displayAttributeDefinition in dataProvider.ExportedAttributeDefinitions)
            {
                string headerString = displayAttributeDefinition.DisplayName;
                activeWorksheet.Cells[1, x + columnShift] = headerString;

                Excel.Range currentCell = (Excel.Range)activeWorksheet.Cells[1, x + columnShift];

                // Accurate column width calculation is non-trivial, make a rough estimate.
                int calculatedColumnWidth = (headerString.Length / 5) * 4 + 5;
                
                // The header width is set unconditionally, which gives the minimum that data rows
                // can only increase.
                currentCell.ColumnWidth = calculatedColumnWidth;
                currentCell.Font.Bold = true;
                currentCell.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                x++;
            }
        }

        /// <summary>
        /// This method converts level number into a level string representation.
        /// </summary>
        /// <param name="level">Structure level.</param>
        /// <returns>String representation of the level.</returns>
        private static string GetLevelString(int level)
        {
            string levelString = string.Empty;

            // Level 3 becomes "***"; a level of zero or less yields an empty string.
            for (int i = 0; i < level; i++)
            {
                levelString += "*";
            }
            return levelString;
        }

        private static void OpenSmartXla(Excel._Application excel)
        {
            foreach (Excel.AddIn ai in excel.AddIns)
            {
                if (ai.Name.Equals("Smart.xla"))
                {
                    // Toggling Installed off and on forces the add-in to reload in this Excel
                    // instance, then its file is opened as a workbook.
                    ai.Installed = false;
                    ai.Installed = true;
                    excel.Workbooks.Open(ai.FullName, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Excel.XlPlatform.xlWindows, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                    // Only the first add-in with that exact, case-sensitive name is handled.
                    break;
                }
            }
        }

        /// <summary>
		/// Make sure suggested name conforms to the name requirements of the specified application.
		/// </summary>
		/// <param name="workSheetName">Document name suggested by the user.</param>
		/// <returns>Document name.</returns>
        private static string ValidateWorksheetName(string workSheetName)
        {
            // Each character that Excel disallows in sheet names is replaced with an underscore;
            // the 31-character length limit is not applied here.
            workSheetName = workSheetName.Replace('/', '_');
            workSheetName = workSheetName.Replace('\\', '_');
            workSheetName = workSheetName.Replace(':', '_');
            workSheetName = workSheetName.Replace('*', '_');
            workSheetName = workSheetName.Replace('?', '_');
            workSheetName = workSheetName.Replace('\"', '_');
            workSheetName = workSheetName.Replace('<', '_');
            workSheetName = workSheetName.Replace('>', '_');
            workSheetName = workSheetName.Replace('|', '_');

            return workSheetName;
        }
    }
}
