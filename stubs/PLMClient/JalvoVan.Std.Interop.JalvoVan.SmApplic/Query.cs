// Stand-in for the PLM client (SmApplic COM server): queries over the in-memory store. A query
// definition names classes by role ("F" the class queried, "L" a link class, "S" the linked class),
// the attributes to select, conditions and order; running it filters the stored objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;

namespace JalvoVan.Std.Interop.JalvoVan.SmApplic
{
    public enum SmLockType { SmLockTypeNoLock = 0 }
    public enum SmDirectionType { SmDirectionTypeBoth = 0 }

    public interface ISmQueryRoles
    {
        int Count { get; }
        void Add(int classId, string role, SmLockType lockType = SmLockType.SmLockTypeNoLock, SmDirectionType direction = SmDirectionType.SmDirectionTypeBoth);
    }

    public interface ISmQuerySelect
    {
        int Count { get; }
        void Add(string name, string role, bool isForRetrieve = false, string alias = "");
    }

    public interface ISmQueryWhere
    {
        int Count { get; }
        void Add(string logical, string name, string op, object value, bool caseSensitive, object role, string extra = "");
    }

    public interface ISmQueryOrderBy
    {
        int Count { get; }
        void Add(string name, int position, OrderByTypeEnum order, string role);
    }

    public class SmQueryRolesClass : ISmQueryRoles
    {
        internal readonly List<KeyValuePair<string, short>> items = new List<KeyValuePair<string, short>>();
        public int Count { get { return items.Count; } }
        public void Add(int classId, string role, SmLockType lockType = SmLockType.SmLockTypeNoLock, SmDirectionType direction = SmDirectionType.SmDirectionTypeBoth)
        {
            items.Add(new KeyValuePair<string, short>(role, (short)classId));
        }
        internal short? ClassOf(string role) { foreach (var p in items) if (p.Key == role) return p.Value; return null; }
    }

    public class SmQuerySelectClass : ISmQuerySelect
    {
        internal readonly List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
        public int Count { get { return items.Count; } }
        public void Add(string name, string role, bool isForRetrieve = false, string alias = "") { items.Add(new KeyValuePair<string, string>(role, name)); }
    }

    public class SmQueryWhereClass : ISmQueryWhere
    {
        internal class Condition { public string Logical, Name, Op, Role; public object Value; public bool CaseSensitive; }
        internal readonly List<Condition> items = new List<Condition>();
        public int Count { get { return items.Count; } }
        public void Add(string logical, string name, string op, object value, bool caseSensitive, object role, string extra = "")
        {
            items.Add(new Condition { Logical = logical ?? "", Name = name, Op = op, Value = value, CaseSensitive = caseSensitive, Role = role as string ?? "F" });
        }

        /// <summary>Evaluates the conditions in order; "(", ")", "AND", "OR", "NOT" in the logical part group and join them (AND by default).</summary>
        internal bool Matches(Func<string, string, object> value, bool caseSensitive)
        {
            List<string> tokens = new List<string>();
            for (int i = 0; i < items.Count; i++)
            {
                string logical = items[i].Logical.ToUpperInvariant().Replace("(", " ( ").Replace(")", " ) ");
                List<string> parts = logical.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                bool hasCondition = !string.IsNullOrEmpty(items[i].Name);
                bool joined = parts.Contains("AND") || parts.Contains("OR");
                if (hasCondition && !joined && tokens.Count > 0 && tokens[tokens.Count - 1] != "(" && !(parts.Count > 0 && parts[0] == ")")) tokens.Add("AND");
                tokens.AddRange(parts);
                if (hasCondition) tokens.Add(Test(items[i], value, caseSensitive) ? "T" : "F");
            }
            int pos = 0;
            return tokens.Count == 0 || Or(tokens, ref pos);
        }

        static bool Or(List<string> t, ref int p) { bool r = And(t, ref p); while (p < t.Count && t[p] == "OR") { p++; r |= And(t, ref p); } return r; }
        static bool And(List<string> t, ref int p) { bool r = Unary(t, ref p); while (p < t.Count && t[p] == "AND") { p++; r &= Unary(t, ref p); } return r; }
        static bool Unary(List<string> t, ref int p)
        {
            if (p >= t.Count) return true;
            string s = t[p++];
            if (s == "NOT") return !Unary(t, ref p);
            if (s == "(") { bool r = Or(t, ref p); if (p < t.Count && t[p] == ")") p++; return r; }
            return s == "T";
        }

        static bool Test(Condition c, Func<string, string, object> value, bool caseSensitive)
        {
            object left = value(c.Role, c.Name);
            string op = (c.Op ?? "=").Trim().ToUpperInvariant();
            string l = SmRecordListClass.AsString(left), r = SmRecordListClass.AsString(c.Value);
            if (op == "IS NULL") return l.Length == 0;
            if (op == "IS NOT NULL") return l.Length > 0;
            if (op == "LIKE" || op == "NOT LIKE")
            {
                string pattern = "^" + System.Text.RegularExpressions.Regex.Escape(r).Replace("%", ".*").Replace("_", ".").Replace("\\*", ".*") + "$";
                bool like = System.Text.RegularExpressions.Regex.IsMatch(l, pattern, caseSensitive || c.CaseSensitive ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                return op == "LIKE" ? like : !like;
            }
            int cmp = Compare(l, r, caseSensitive || c.CaseSensitive);
            switch (op)
            {
                case "=": return cmp == 0;
                case "<>": case "!=": return cmp != 0;
                case ">": return cmp > 0;
                case "<": return cmp < 0;
                case ">=": return cmp >= 0;
                case "<=": return cmp <= 0;
                default: throw new COMException("Unknown operator " + c.Op, unchecked((int)0x80004005));
            }
        }

        internal static int Compare(string l, string r, bool caseSensitive)
        {
            double a, b;
            if (double.TryParse(l, NumberStyles.Float, CultureInfo.InvariantCulture, out a) && double.TryParse(r, NumberStyles.Float, CultureInfo.InvariantCulture, out b)) return a.CompareTo(b);
            return string.Compare(l, r, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
        }
    }

    public class SmQueryOrderByClass : ISmQueryOrderBy
    {
        internal readonly List<Tuple<string, OrderByTypeEnum, string>> items = new List<Tuple<string, OrderByTypeEnum, string>>();
        public int Count { get { return items.Count; } }
        public void Add(string name, int position, OrderByTypeEnum order, string role) { items.Add(Tuple.Create(name, order, role)); }
    }

    public interface ISmQueryDefinition
    {
        ISmQueryRoles Roles { get; }
        ISmQuerySelect Select { get; }
        ISmQueryWhere Where { get; }
        ISmQueryOrderBy OrderBy { get; }
        bool CaseSensitive { get; set; }
        int RecordLimit { get; set; }
        LinkQueryDirectionEnum LinkQueryDirection { get; set; }
    }

    public interface ISmRawQueryDefinition
    {
        ISmQuerySelect Select { get; }
        object CustomFilters { get; set; }
    }

    public class SmQueryDefinitionClass : ISmQueryDefinition, ISmRawQueryDefinition
    {
        /// <summary>The custom filters (SmartCustomFilter) attached to the definition.</summary>
        public object CustomFilters { get; set; }
        public ISmQueryRoles Roles { get; } = new SmQueryRolesClass();
        public ISmQuerySelect Select { get; } = new SmQuerySelectClass();
        public ISmQueryWhere Where { get; } = new SmQueryWhereClass();
        public ISmQueryOrderBy OrderBy { get; } = new SmQueryOrderByClass();
        public bool CaseSensitive { get; set; }
        public int RecordLimit { get; set; }
        public LinkQueryDirectionEnum LinkQueryDirection { get; set; }
    }

    public interface ISmQuery
    {
        /// <summary>The definition run; a definition made by the object store (NewQueryDefinition) may be given.</summary>
        ISmQueryDefinition QueryDefinition { get; set; }
        SmRecordList QueryResult { get; }
        int RecordCount { get; }
        void Run();
        void RunEx(ISmBehavior behavior);
    }

    /// <summary>Runs a query definition over the stored objects.</summary>
    public class SmQueryClass : ISmQuery
    {
        readonly SmObjectStoreClass store;
        internal SmQueryClass(SmObjectStoreClass store) { this.store = store; }
        public ISmQueryDefinition QueryDefinition { get; set; } = new SmQueryDefinitionClass();
        public SmRecordList QueryResult { get; private set; } = new SmRecordListClass();
        public int RecordCount { get { return QueryResult.RecordCount; } }
        public void Run() { QueryResult = RunFrom(store, (SmQueryDefinitionClass)QueryDefinition, null, QueryDefinition.LinkQueryDirection); }
        public void RunEx(ISmBehavior behavior) { Run(); }

        /// <summary>
        /// The result rows: the "F" objects (or the given object) matching the conditions, joined, when the
        /// definition names a link class, with their links ("L") and the objects at the links' other end ("S").
        /// Columns carry the role as prefix ("S.NAME") when more than one role is present.
        /// </summary>
        internal static SmRecordListClass RunFrom(SmObjectStoreClass store, SmQueryDefinitionClass q, SmObjectClass from, LinkQueryDirectionEnum direction, short? defaultLink = null)
        {
            SmQueryRolesClass roles = (SmQueryRolesClass)q.Roles;
            short? fClass = roles.ClassOf("F"), lClass = roles.ClassOf("L") ?? defaultLink, sClass = roles.ClassOf("S");
            IEnumerable<SmRecordClass> firsts = from != null ? new[] { from.record } : fClass.HasValue ? store.Extent(fClass.Value) : Enumerable.Empty<SmRecordClass>();
            List<Dictionary<string, SmRecordClass>> rows = new List<Dictionary<string, SmRecordClass>>();
            bool linked = from != null || lClass.HasValue;
            // A query of the class at the link class's "to" end (or from an object of it) joins the links at that end.
            SmClassClass lc = (from != null || fClass.HasValue) && lClass.HasValue && direction == LinkQueryDirectionEnum.lqdChildren ? store.Meta.Find(lClass.Value) : null;
            SmClassClass fcc = lc == null ? null : store.Meta.Find(from != null ? from.ClassId : fClass.Value);
            if (fcc != null && !(fcc.ClassId == lc.FromClassId || fcc.ChildOf(lc.FromClassId)) && (fcc.ClassId == lc.ToClassId || fcc.ChildOf(lc.ToClassId)))
                direction = LinkQueryDirectionEnum.lqdRelatedToChild;
            foreach (SmRecordClass f in firsts)
            {
                if (!linked) { rows.Add(new Dictionary<string, SmRecordClass> { { "F", f } }); continue; }
                short fc = f.get_ValueAsSmallInt("CLASS_ID"); int fo = f.get_ValueAsInteger("OBJECT_ID");
                IEnumerable<SmRecordClass> links = lClass.HasValue ? store.Links(lClass.Value) : store.Meta.classes.Values.Where(c => c.FromClassId != 0).SelectMany(c => store.Table(c.ClassId).Values);
                foreach (SmRecordClass l in links)
                {
                    bool down = direction != LinkQueryDirectionEnum.lqdRelatedToChild && l.get_ValueAsInteger("CLASS_ID1") == fc && l.get_ValueAsInteger("OBJECT_ID1") == fo;
                    bool up = direction != LinkQueryDirectionEnum.lqdChildren && l.get_ValueAsInteger("CLASS_ID2") == fc && l.get_ValueAsInteger("OBJECT_ID2") == fo;
                    if (!down && !up) continue;
                    string end = down ? "2" : "1";
                    SmRecordClass s = store.Stored(l.get_ValueAsSmallInt("CLASS_ID" + end), l.get_ValueAsInteger("OBJECT_ID" + end));
                    if (s == null) continue;
                    if (sClass.HasValue)
                    {
                        short sc = s.get_ValueAsSmallInt("CLASS_ID");
                        SmClassClass c = store.Meta.Find(sc);
                        if (sc != sClass.Value && (c == null || !c.ChildOf(sClass.Value))) continue;
                    }
                    rows.Add(new Dictionary<string, SmRecordClass> { { "F", f }, { "L", l }, { "S", s } });
                }
            }
            SmQueryWhereClass where = (SmQueryWhereClass)q.Where;
            rows = rows.Where(r => where.Matches((role, name) => Value(r, role, name), q.CaseSensitive)).ToList();
            foreach (Tuple<string, OrderByTypeEnum, string> o in Enumerable.Reverse(((SmQueryOrderByClass)q.OrderBy).items))
            {
                Tuple<string, OrderByTypeEnum, string> order = o;
                Comparison<Dictionary<string, SmRecordClass>> cmp = (a, b) => SmQueryWhereClass.Compare(SmRecordListClass.AsString(Value(a, order.Item3, order.Item1)), SmRecordListClass.AsString(Value(b, order.Item3, order.Item1)), false);
                rows = order.Item2 == OrderByTypeEnum.sortatDESCENDING ? rows.OrderByDescending(r => r, Comparer<Dictionary<string, SmRecordClass>>.Create(cmp)).ToList() : rows.OrderBy(r => r, Comparer<Dictionary<string, SmRecordClass>>.Create(cmp)).ToList();
            }
            if (q.RecordLimit > 0 && rows.Count > q.RecordLimit) rows = rows.Take(q.RecordLimit).ToList();

            SmRecordListClass result = new SmRecordListClass();
            string[] present = linked ? (from != null ? new[] { "L", "S" } : new[] { "F", "L", "S" }) : new[] { "F" };
            List<KeyValuePair<string, string>> select = ((SmQuerySelectClass)q.Select).items;
            foreach (Dictionary<string, SmRecordClass> r in rows)
            {
                SmRecordClass rec = new SmRecordClass();
                foreach (string role in present)
                {
                    SmRecordClass src = r[role];
                    List<string> names = select.Where(p => p.Key == role).Select(p => p.Value).ToList();
                    if (names.Count == 0 || names.Contains("*")) names = src.headers.Items.Select(h => h.Name).ToList();
                    foreach (string n in new[] { "CLASS_ID", "OBJECT_ID" }.Concat(names).Distinct(StringComparer.OrdinalIgnoreCase))
                    {
                        string col = present.Length > 1 ? role + "." + n : n;
                        int i = src.headers.IndexOf(n);
                        rec.AddHeader(col, i < 0 ? 0 : src.headers.Items[i].Size, i < 0 ? SmDataTypesEnum.SM_DT_STRING : src.headers.Items[i].DataType);
                        rec.set_Value(col, i < 0 ? null : src.get_Value(n));
                    }
                }
                result.CatSmRecord(rec);
            }
            return result;
        }

        static object Value(Dictionary<string, SmRecordClass> row, string role, string name)
        {
            SmRecordClass r;
            if (!row.TryGetValue(string.IsNullOrEmpty(role) ? "F" : role, out r)) return null;
            return r.Headers.HeaderExists(name) ? r.get_Value(name) : null;
        }
    }

    public interface ISmSimpleQuery
    {
        string SelectStatement { get; set; }
        SmRecordList Parameters { get; }
        SmRecordList QueryResult { get; }
        int MaxSelectedRecords { get; set; }
        ColumnNameModeEnum ColumnNameMode { get; set; }
        RunQueryModeEnum RunQueryMode { get; set; }
        void Run();
    }

    /// <summary>A SQL select: the session's SqlHandler (supplied by the host) answers it.</summary>
    public class SmSimpleQueryClass : ISmSimpleQuery
    {
        readonly SmSessionClass session;
        internal SmSimpleQueryClass(SmSessionClass session) { this.session = session; Parameters.AddRecord(); }
        public string SelectStatement { get; set; }
        public SmRecordList Parameters { get; } = new SmRecordListClass();
        public SmRecordList QueryResult { get; private set; } = new SmRecordListClass();
        public int MaxSelectedRecords { get; set; }
        public ColumnNameModeEnum ColumnNameMode { get; set; }
        public RunQueryModeEnum RunQueryMode { get; set; }
        public void Run()
        {
            if (session.SqlHandler == null) throw new COMException("No database behind this session", unchecked((int)0x80004005));
            QueryResult = session.SqlHandler(SelectStatement, Parameters) ?? new SmRecordListClass();
        }
    }
}
