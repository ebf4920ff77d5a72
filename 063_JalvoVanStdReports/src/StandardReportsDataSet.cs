using System.Data;
using System.IO;
using System.Xml;

namespace JalvoVan.Std.Reports
{
    /// <summary>
    /// The tables of a report, written as an XML report that names the reports' style sheet (so a
    /// browser shows it as HTML) and that Excel's OpenXML reads as a list.
    /// </summary>
    public class StandardReportsDataSet : DataSet
    {
        public StandardReportsDataSet(string sTitle) : base(sTitle) { }

        public void WriteReport(ReportDefinition oReport)
        {
            using (XmlWriter oWriter = XmlWriter.Create(oReport.FileName, new XmlWriterSettings { Indent = true }))
            {
                oWriter.WriteProcessingInstruction("xml-stylesheet",
                    "type=\"text/xsl\" href=\"" + Constants.PLMDBConstants.Reports.cStylesheetName + "\"");
                WriteXml(oWriter);
            }
        }
    }
}
