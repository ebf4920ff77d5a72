using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Linq;
using JalvoVan.Std.Foundation;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Foundation.Data.DataSource;
using JalvoVan.Std.Foundation.Data.Queries;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.VC.Data.Object;

namespace JalvoVan.Std.VC.Data.Controls
{
    /// <summary>
    /// The rows of an object grid: Execute gathers every row (columns CLASS_ID, OBJECT_ID and the
    /// attributes to retrieve; "alias.ATTRIBUTE" where objects come with their links), sorts them by
    /// the sort attributes and serves them page by page, as the PLM paged data source does.
    /// </summary>
    internal abstract class ObjectGridDataSource : IObjectGridDataSource, IObjectGridDataInfo
    {
        private readonly ISmMetaInfo m_metaInfo;
        private readonly ClassAttributesDictionary m_attributesToRetrieve = new ClassAttributesDictionary();
        private readonly StringCollection m_linkAttributesToRetrieve = new StringCollection();
        private readonly SortAttributeCollection m_sortAttributes = new SortAttributeCollection();
        private ISmClasses m_classes;
        private ISmClasses m_linkClasses;
        private DataTable m_rows;
        /// <summary>
        /// Ten rows a page until PageSize is set. The aliases prefix the target and link columns of
        /// linked rows.
        /// </summary>
        private int m_pageSize = 10;
        private int m_currentPageIndex;
        private int m_fetchedPageCount;
        private int m_fetchedResultCount;
        private bool m_isFetchedAll;
        private string m_linkAlias = "L";
        private string m_targetAlias = "S";

        protected ObjectGridDataSource(ISmMetaInfo metaInfo)
        {
            m_metaInfo = metaInfo;
            m_classes = metaInfo.NewSmClasses();
            m_linkClasses = metaInfo.NewSmClasses();
        }

        protected ISmMetaInfo MetaInfo { get { return m_metaInfo; } }

        /// <summary>Adds a class the grid shows; a class id the database does not define is refused.</summary>
        protected ISmClass AddClass(ISmClasses classes, short classId)
        {
            ISmClass smClass = m_metaInfo.SmClass(classId);
            if (smClass == null)
            {
                throw new ArgumentException("Class does not exist: " + classId, "classId");
            }
            classes.Add(classId);
            return smClass;
        }

        /// <summary>All rows, unsorted, with the columns the grid asked for.</summary>
        protected abstract DataTable Retrieve();

        /// <summary>The attributes to show for a class: those asked for under its name or a super class's, else all of the class.</summary>
        protected IEnumerable<string> Attributes(ISmClass smClass)
        {
            // Walks up the super classes until a class is its own super class or the super class
            // is not defined. The nearest class with names given wins.
            for (ISmClass c = smClass; c != null; c = c.SuperClassId == c.ClassId ? null : m_metaInfo.SmClass(c.SuperClassId))
            {
                // An entry that is not a string array counts as none.
                string[] names = m_attributesToRetrieve[c.Name] as string[];
                if (names != null)
                {
                    return names;
                }
            }
            // When nothing is asked for up the chain, every attribute of the class itself is used.
            List<string> all = new List<string>();
            for (int i = 0; i < smClass.Attributes.Count; i++)
            {
                all.Add(smClass.Attributes[i].Name);
            }
            return all;
        }

        protected IEnumerable<string> LinkAttributes(ISmClass linkClass)
        {
            // Link attributes asked for apply to every link class alike. Without any, each link
            // class falls back as Attributes does.
            if (m_linkAttributesToRetrieve.Count > 0)
            {
                return m_linkAttributesToRetrieve.Cast<string>();
            }
            return Attributes(linkClass);
        }

        /// <summary>Copies an object's values into the row, under prefix + attribute name.</summary>
        protected static void Fill(DataRow row, ISmObject smObject, string prefix, IEnumerable<string> attributes)
        {
            // CLASS_ID and OBJECT_ID always come first, and a name repeated in any case is filled
            // once. Columns are added on demand, so objects of different classes can share one
            // table, with earlier rows holding DBNull in columns added later.
            foreach (string name in new[] { "CLASS_ID", "OBJECT_ID" }.Concat(attributes).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                string column = prefix + name;
                if (!row.Table.Columns.Contains(column))
                {
                    row.Table.Columns.Add(column, typeof(object));
                }
                // An attribute the object does not carry gives DBNull rather than failing.
                object value = smObject.Data.Headers.HeaderExists(name) ? smObject.Data.get_Value(name) : null;
                row[column] = value ?? DBNull.Value;
            }
        }

        /// <summary>A table holding the query result's columns and records.</summary>
        protected static DataTable ToTable(SmRecordList records)
        {
            DataTable table = new DataTable();
            for (int i = 0; i < records.HeaderCount; i++)
            {
                table.Columns.Add(records.Headers.ItemByIndex(i).Name, typeof(object));
            }
            for (int row = 0; row < records.RecordCount; row++)
            {
                DataRow dataRow = table.NewRow();
                foreach (DataColumn column in table.Columns)
                {
                    dataRow[column] = records.get_Value(column.ColumnName, row) ?? DBNull.Value;
                }
                table.Rows.Add(dataRow);
            }
            return table;
        }

        #region IObjectGridDataSource Members

        public IObjectGridDataInfo ObjectGridDataInfo { get { return this; } }
        public ITableDefinition TableDefinition { get; set; }
        public ISmClasses Classes { get { return m_classes; } }
        public ISmClasses LinkClasses { get { return m_linkClasses; } }

        #endregion

        #region IPagedDataSource Members

        public int FetchedResultCount { get { return m_fetchedResultCount; } }
        public ClassAttributesDictionary AttributesToRetrieve { get { return m_attributesToRetrieve; } }
        public StringCollection LinkAttributesToRetrieve { get { return m_linkAttributesToRetrieve; } }
        public bool IsFetchedAll { get { return m_isFetchedAll; } }
        public int CurrentPageIndex { get { return m_currentPageIndex; } }
        public SortAttributeCollection SortAttributes { get { return m_sortAttributes; } }
        public bool CanSort { get { return true; } }
        public int FetchedPageCount { get { return m_fetchedPageCount; } }
        public int PageSize { get { return m_pageSize; } set { m_pageSize = value; } }
        public string LinkAlias { get { return m_linkAlias; } set { m_linkAlias = value; } }
        public string TargetAlias { get { return m_targetAlias; } set { m_targetAlias = value; } }

        public string[] TargetSuperClassNames
        {
            get
            {
                string[] names = new string[m_classes.Count];
                for (int i = 0; i < names.Length; i++)
                {
                    names[i] = m_classes[i].Name;
                }
                return names;
            }
        }

        /// <summary>Gathers the rows and sorts them; paging starts again at the first page.</summary>
        public void Execute()
        {
            DataTable table = Retrieve();
            IEnumerable<DataRow> rows = table.Rows.Cast<DataRow>();
            IOrderedEnumerable<DataRow> sorted = null;
            for (int i = 0; i < m_sortAttributes.Count; i++)
            {
                DictionaryEntry sort = m_sortAttributes[i];
                string column = (string)sort.Key;
                bool descending = (SortDirectionEnum)sort.Value == SortDirectionEnum.Descending;
                // column is declared inside the loop so each key keeps its own. The first sort
                // attribute orders the rows and each later one only breaks ties. Nothing is sorted
                // until the rows are read below.
                Func<DataRow, object> key = r => r[column];
                sorted = sorted == null
                    ? (descending ? rows.OrderByDescending(key, ValueComparer.Instance) : rows.OrderBy(key, ValueComparer.Instance))
                    : (descending ? sorted.ThenByDescending(key, ValueComparer.Instance) : sorted.ThenBy(key, ValueComparer.Instance));
            }
            m_rows = table.Clone();
            // With no sort attributes the rows keep the order Retrieve gave.
            foreach (DataRow row in sorted ?? rows)
            {
                m_rows.ImportRow(row);
            }
            // Execute must run before any page is fetched, as m_rows is only set here.
            m_currentPageIndex = 0;
            m_fetchedPageCount = 0;
            m_fetchedResultCount = 0;
            m_isFetchedAll = false;
        }

        public DataSet FetchAll()
        {
            DataSet dataSet = Page(0, m_rows.Rows.Count);
            // After FetchAll, every later GetCurrentPage returns an empty page until Execute runs
            // again.
            m_fetchedPageCount = 0;
            m_isFetchedAll = true;
            return dataSet;
        }

        public DataSet GetCurrentPage()
        {
            if (m_isFetchedAll)
            {
                return Page(0, 0);
            }
            // With 25 rows and 10 a page, page 2 starts at row 20 and holds 5 rows, and the fetch
            // is complete since 30 >= 25. A page past the end holds none.
            int first = m_currentPageIndex * m_pageSize;
            DataSet dataSet = Page(first, Math.Min(m_pageSize, Math.Max(0, m_rows.Rows.Count - first)));
            m_fetchedPageCount++;
            m_isFetchedAll = first + m_pageSize >= m_rows.Rows.Count;
            return dataSet;
        }

        public void MoveToNextPage() { m_currentPageIndex++; }
        public void MoveToPage(int pageIndex) { m_currentPageIndex = pageIndex; }

        #endregion

        private DataSet Page(int first, int count)
        {
            DataTable page = m_rows.Clone();
            for (int i = first; i < first + count; i++)
            {
                page.ImportRow(m_rows.Rows[i]);
            }
            // FetchedResultCount is the number of rows of the last page served, not a running
            // total.
            m_fetchedResultCount = count;
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(page);
            return dataSet;
        }

        /// <summary>Numbers by value, dates by time, the rest as text ignoring case; empty values first.</summary>
        private class ValueComparer : IComparer<object>
        {
            internal static readonly ValueComparer Instance = new ValueComparer();

            public int Compare(object x, object y)
            {
                bool xNull = x == null || x == DBNull.Value, yNull = y == null || y == DBNull.Value;
                if (xNull || yNull)
                {
                    // Empty values sort first: a null x against a set y gives -1, and two nulls
                    // give 0.
                    return xNull.CompareTo(yNull) * -1;
                }
                double dx, dy;
                // Strings never compare as numbers, so "10" sorts before "9". Non-string numbers
                // such as int 2 and double 10 compare by value.
                if (!(x is string) && !(y is string) && double.TryParse(Convert.ToString(x, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out dx)
                    && double.TryParse(Convert.ToString(y, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out dy))
                {
                    return dx.CompareTo(dy);
                }
                if (x is DateTime && y is DateTime)
                {
                    return ((DateTime)x).CompareTo((DateTime)y);
                }
                // Anything else, a date against a number included, compares as text in the current
                // culture, ignoring case.
                return string.Compare(Convert.ToString(x, CultureInfo.CurrentCulture), Convert.ToString(y, CultureInfo.CurrentCulture), StringComparison.CurrentCultureIgnoreCase);
            }
        }
    }

    /// <summary>Rows of objects, each with its link when it comes from a composite (roles "S" and "L").</summary>
    internal class ObjectsGridDataSource : ObjectGridDataSource
    {
        private readonly List<KeyValuePair<ISmObject, ISmObject>> m_objects = new List<KeyValuePair<ISmObject, ISmObject>>();

        internal ObjectsGridDataSource(ISmMetaInfo metaInfo) : base(metaInfo) { }

        internal void Add(ISmObject smObject, ISmObject linkObject)
        {
            AddClass(Classes, smObject.ClassId);
            if (linkObject != null)
            {
                AddClass(LinkClasses, linkObject.ClassId);
            }
            m_objects.Add(new KeyValuePair<ISmObject, ISmObject>(smObject, linkObject));
        }

        protected override DataTable Retrieve()
        {
            DataTable table = new DataTable();
            // Once any object has a link, every target column takes the TargetAlias prefix, so
            // unlinked rows use the same column names.
            bool linked = LinkClasses.Count > 0;
            foreach (KeyValuePair<ISmObject, ISmObject> item in m_objects)
            {
                DataRow row = table.NewRow();
                table.Rows.Add(row);
                Fill(row, item.Key, linked ? TargetAlias + "." : string.Empty, Attributes(MetaInfo.SmClass(item.Key.ClassId)));
                if (item.Value != null)
                {
                    Fill(row, item.Value, LinkAlias + ".", LinkAttributes(MetaInfo.SmClass(item.Value.ClassId)));
                }
            }
            return table;
        }
    }

    /// <summary>Rows of one or more PLM queries run with the grid's attributes; link queries give "F.", "L." and "S." columns.</summary>
    internal class QueryGridDataSource : ObjectGridDataSource
    {
        private readonly List<ISmQuery> m_queries = new List<ISmQuery>();
        private readonly bool m_linked;

        internal QueryGridDataSource(ISmMetaInfo metaInfo, bool linked) : base(metaInfo) { m_linked = linked; }

        internal void Add(ISmQuery query) { m_queries.Add(query); }

        protected override DataTable Retrieve()
        {
            DataTable table = null;
            foreach (ISmQuery query in m_queries)
            {
                ISmQueryDefinition definition = query.QueryDefinition;
                // Every query gets the attributes of every grid class. The target alias is "F" for
                // queries without links.
                for (int i = 0; i < Classes.Count; i++)
                {
                    foreach (string attribute in Attributes(Classes[i]))
                    {
                        definition.Select.Add(attribute, m_linked ? TargetAlias : "F");
                    }
                }
                if (m_linked)
                {
                    for (int i = 0; i < LinkClasses.Count; i++)
                    {
                        foreach (string attribute in LinkAttributes(LinkClasses[i]))
                        {
                            definition.Select.Add(attribute, LinkAlias);
                        }
                    }
                }
                query.Run();
                DataTable result = ToTable(query.QueryResult);
                if (table == null)
                {
                    table = result;
                }
                else
                {
                    // Columns that only a later query returns are added to the table.
                    table.Merge(result, false, MissingSchemaAction.Add);
                }
            }
            // No queries gives an empty table.
            return table ?? new DataTable();
        }
    }
}
