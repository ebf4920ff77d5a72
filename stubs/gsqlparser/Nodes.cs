// Replacement for the gudusoft General SQL Parser (gudusoft.gsqlparser): tokens, enums and the "TLz" query
// tree that TGSqlParser builds, with the members part 106 (SmartQLParser) reads.
using System.Collections.Generic;
using System.Text;

namespace gudusoft.gsqlparser
{
    /// <summary>
    /// Only the Oracle member is declared here, while the real library's enumeration names many
    /// database vendors.
    /// </summary>
    public enum TDbVendor { DbVOracle }
    public enum TTokenType { ttwhitespace, ttcomment, ttidentifier, ttkeyword, ttnumber, ttsqstring, ttsymbol, dcmtEqual, dcmtLargerThen, dcmtLessThen, sctplus, sctminus, sctmult, dcmtdiv, dcmtpercent }
    public enum TSyntaxParseError { NoError, SyntaxError, UnexpectedEnd, UnterminatedText }
    /// <summary>
    /// Only unknown, select, insert, update and delete exist here; the real library has statement
    /// types for many more kinds, such as table creation.
    /// </summary>
    public enum TSqlStatementType { sstUnknown, sstSelect, sstInsert, sstUpdate, sstDelete }
    public enum TSelectSetType { rstNone, rstUnion, rstUnionAll, rstMinus, rstIntersect }
    public enum TLzOpType
    {
        dbetNone, dbetAnd, dbetOr, dbetNot, dbetOperator, dbetLZAAnyOperator, dbetLZAlike, dbetLZAnotlike, dbetLZAinExpression, dbetLZAnotin,
        dbetLZAslexprisnull, dbetLZAslexprnotnull, dbetLZAlink, dbetLZAFunCall, dbetConst, dbetStarExpression, dbetList, dbetSelect,
        dbetminus, dbetplus, dbetGroupBy
    }
    public enum TNodeTag { T_String, T_Integer, T_Float, T_Null }
    public enum TLzTableType { SimpleTable, SubSelect }
    public enum TJoinTableType { dbjtnone, dbjttable, dbjtjoin }
    public enum TSelectJoinType { jtNone, jtInner, jtCross, jtLeft, jtOuterLeft, jtRight, jtOuterRight, jtFull, jtOuterFull }
    public enum TSelectJoinQual { jqualNone, jqualOn, jqualUsing }
    public enum TLzSortType { dbstNone, dbstAsc, dbstDesc }

    public class TSqlText { public string Text { get; set; } }

    public class TSourceToken
    {
        internal List<TSourceToken> list; internal int index;
        public TTokenType TokenType { get; internal set; }
        public string AsText { get; internal set; }
        /// <summary>Keywords in upper case, anything else as written.</summary>
        public string AsPrettyText => TokenType == TTokenType.ttkeyword ? AsText.ToUpperInvariant() : AsText;
        internal bool Solid => TokenType != TTokenType.ttwhitespace && TokenType != TTokenType.ttcomment;
        public TSourceToken NextSolidToken()
        {
            for (int i = index + 1; i < list.Count; i++) if (list[i].Solid) return list[i];
            return null;
        }
    }

    /// <summary>Any node of the tree; it spans the source tokens from First to Last.</summary>
    public class TLz_Node
    {
        internal TSourceToken First, Last;
        public string AsText => Text(false);
        public string AsPrettyText => Text(true);
        string Text(bool pretty)
        {
            if (First == null) return "";
            var sb = new StringBuilder();
            for (int i = First.index; i <= Last.index; i++)
            {
                TSourceToken t = First.list[i];
                if (!t.Solid) { if (pretty) { if (sb.Length > 0 && sb[sb.Length - 1] != ' ') sb.Append(' '); } else sb.Append(t.AsText); }
                else sb.Append(pretty ? t.AsPrettyText : t.AsText);
            }
            return sb.ToString();
        }
    }

    public class TLzList<T> : TLz_Node
    {
        internal readonly List<T> items = new List<T>();
        public int Count() => items.Count;
        public T get_Items(int index) => items[index];
    }
    public class TLz_List : TLzList<TLz_Node> { }
    public class TLzFieldList : TLzList<TLzField> { public TLzField get_Fields(int index) => items[index]; }
    public class TlzJoinList : TLzList<TLzJoin> { }
    public class TLzJoinItemList : TLzList<TLzJoinItem> { }
    public class TLzOrderByList : TLzList<TLzOrderBy> { }
    public class TSqlStatementList : TLzList<TCustomSqlStatement> { public TCustomSqlStatement get_Statements(int index) => items[index]; }

    /// <summary>An expression or condition: oper tells its kind, opname is its operator token.</summary>
    public class TLzCustomExpression : TLz_Node
    {
        public TLzOpType oper;
        public TSourceToken opname;
        public TLz_Node lexpr, rexpr;
    }
    /// <summary>A column reference: [prefix.]table.lastname, lastname may be "*".</summary>
    public class TLz_Attr : TLz_Node
    {
        public string lastname;
        public TSourceToken tablesourcetoken;
        public string Prefix = "";
    }
    public class TLz_A_Const : TLz_Node { public TNodeTag valtype; }
    public class TLz_FuncCall : TLz_Node
    {
        public string FunctionName;
        public TLz_List args;
        public bool agg_star;
    }
    public class TLz_SelectDistinct : TLz_Node { }
    public class TLzTopClause : TLz_Node { public int topnumber; }

    public class TLzField : TLz_Node
    {
        public TLzCustomExpression FieldExpr;
        public TSourceToken aliasclause;
        public string FieldAlias => aliasclause?.AsText;
    }
    public class TLzTable : TLz_Node
    {
        public TLzTableType TableType;
        public string TableName, TablePrefix;
        public TSelectSqlStatement SubQuery;
        public TSourceToken aliasclause;
        public string TableAlias => aliasclause?.AsText;
    }
    /// <summary>One FROM item: a table (or a parenthesised join) followed by its JOIN items.</summary>
    public class TLzJoin : TLz_Node
    {
        public TJoinTableType JoinTableType;
        public TLzTable JoinTable;
        public TLzJoin JoinJoin;
        public TLzJoinItemList JoinItems = new TLzJoinItemList();
    }
    public class TLzJoinItem : TLz_Node
    {
        public TSelectJoinType JoinType;
        public TJoinTableType JoinItemTableType;
        public TLzTable JoinItemTable;
        public TLzJoin JoinItemJoin;
        public TSelectJoinQual JoinQualType;
        public TLzCustomExpression JoinQual;
    }
    public class TLzOrderBy : TLz_Node
    {
        public TLzCustomExpression SortExpr;
        public TLzSortType SortType;
    }

    public class TCustomSqlStatement : TLz_Node { public TSqlStatementType SqlStatementType; }
    /// <summary>A SELECT, or with SelectSetType set, LeftStmt UNION/MINUS/INTERSECT RightStmt.</summary>
    public class TSelectSqlStatement : TCustomSqlStatement
    {
        public TSelectSetType SelectSetType;
        public TSelectSqlStatement LeftStmt, RightStmt;
        public TLz_SelectDistinct SelectDistinct;
        public TLzTopClause topclause;
        public TLzFieldList Fields;
        public TlzJoinList JoinTables;
        public TLzCustomExpression WhereClause, GroupbyClause, HavingClause;
        public TLzOrderByList SortClause;
        public TSelectSqlStatement() { SqlStatementType = TSqlStatementType.sstSelect; }
    }
}
