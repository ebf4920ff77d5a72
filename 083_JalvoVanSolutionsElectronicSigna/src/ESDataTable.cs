/*
 * A DataTable with six named columns, one for each public constant, so callers can fill and read
 * rows by those names instead of string literals.
 */
using System.Data;

namespace JalvoVan.Solutions.ElectronicSignature
{
    public class ESDataTable : DataTable
    {
        public const string id = "ID";
        public const string controlPrefix = "ControlPrefix";
        public const string namespaceUri = "NamespaceUri";
        public const string controlCaption = "ControlCaption";
        public const string appendixID = "AppendixID";
        public const string neededValue = "NeededValue";

        /// <summary>
        /// Columns added by name alone take the string type, so every cell holds text.
        /// </summary>
        public ESDataTable()
        {
            Columns.Add(id);
            Columns.Add(controlPrefix);
            Columns.Add(namespaceUri);
            Columns.Add(controlCaption);
            Columns.Add(appendixID);
            Columns.Add(neededValue);
        }
    }
}
