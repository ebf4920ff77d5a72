// Replacement for the gudusoft General SQL Parser (gudusoft.gsqlparser): TGSqlParser splits SQL text into
// tokens and parses it by recursive descent into the TLz tree (SELECT with DISTINCT/TOP, joins, WHERE,
// GROUP BY, HAVING, ORDER BY, UNION/MINUS/INTERSECT, sub-queries, functions, Oracle operators).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace gudusoft.gsqlparser
{
    public class TGSqlParser
    {
        static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "SELECT", "DISTINCT", "UNIQUE", "ALL", "TOP", "FROM", "WHERE", "GROUP", "BY", "HAVING", "ORDER", "ASC", "DESC",
            "UNION", "MINUS", "INTERSECT", "JOIN", "INNER", "LEFT", "RIGHT", "FULL", "OUTER", "CROSS", "ON", "USING", "AS",
            "AND", "OR", "NOT", "IN", "IS", "NULL", "LIKE", "INSERT", "UPDATE", "DELETE" };

        class ParseException : Exception { public readonly TSyntaxParseError Error; public ParseException(TSyntaxParseError e) { Error = e; } }

        List<TSourceToken> tokens;
        List<TSourceToken> solid;
        int pos;

        /// <summary>Only the Oracle dialect is read.</summary>
        public TGSqlParser(TDbVendor vendor) { }
        public TSqlText SqlText { get; } = new TSqlText();
        public bool KeepSqlWhenPp { get; set; }
        public TSqlStatementList SqlStatements { get; private set; } = new TSqlStatementList();

        /// <summary>Parses SqlText.Text into SqlStatements; returns 0, or the TSyntaxParseError as int.</summary>
        public int Parse()
        {
            SqlStatements = new TSqlStatementList();
            try
            {
                Tokenize(SqlText.Text ?? "");
                pos = 0;
                while (pos < solid.Count)
                {
                    if (IsSym(";")) { pos++; continue; }
                    SqlStatements.items.Add(Statement());
                    if (pos < solid.Count && !IsSym(";")) throw new ParseException(TSyntaxParseError.SyntaxError);
                }
                return 0;
            }
            catch (ParseException e) { SqlStatements = new TSqlStatementList(); return (int)e.Error; }
        }

        // ---- tokenizer ----
        void Tokenize(string s)
        {
            tokens = new List<TSourceToken>(); solid = new List<TSourceToken>();
            int i = 0;
            while (i < s.Length)
            {
                int start = i; char c = s[i]; TTokenType type;
                if (char.IsWhiteSpace(c)) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; type = TTokenType.ttwhitespace; }
                else if (c == '-' && At(s, i + 1) == '-') { while (i < s.Length && s[i] != '\n') i++; type = TTokenType.ttcomment; }
                else if (c == '/' && At(s, i + 1) == '*')
                {
                    int end = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    if (end < 0) throw new ParseException(TSyntaxParseError.UnterminatedText);
                    i = end + 2; type = TTokenType.ttcomment;
                }
                else if (char.IsLetter(c) || c == '_')
                {
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '$' || s[i] == '#')) i++;
                    type = Keywords.Contains(s.Substring(start, i - start)) ? TTokenType.ttkeyword : TTokenType.ttidentifier;
                }
                else if (char.IsDigit(c) || (c == '.' && char.IsDigit(At(s, i + 1))))
                {
                    while (char.IsDigit(At(s, i))) i++;
                    if (At(s, i) == '.') { i++; while (char.IsDigit(At(s, i))) i++; }
                    if ((At(s, i) == 'e' || At(s, i) == 'E') && (char.IsDigit(At(s, i + 1)) || ((At(s, i + 1) == '+' || At(s, i + 1) == '-') && char.IsDigit(At(s, i + 2)))))
                    { i += 2; while (char.IsDigit(At(s, i))) i++; }
                    type = TTokenType.ttnumber;
                }
                else if (c == '\'' || c == '"')
                {
                    i++;
                    while (true)
                    {
                        if (i >= s.Length) throw new ParseException(TSyntaxParseError.UnterminatedText);
                        if (s[i] == c) { if (At(s, i + 1) == c) { i += 2; continue; } i++; break; }
                        i++;
                    }
                    type = c == '\'' ? TTokenType.ttsqstring : TTokenType.ttidentifier;
                }
                else
                {
                    string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "||") { i += 2; type = TTokenType.ttsymbol; }
                    else
                    {
                        i++;
                        switch (c)
                        {
                            case '=': type = TTokenType.dcmtEqual; break;
                            case '>': type = TTokenType.dcmtLargerThen; break;
                            case '<': type = TTokenType.dcmtLessThen; break;
                            case '+': type = TTokenType.sctplus; break;
                            case '-': type = TTokenType.sctminus; break;
                            case '*': type = TTokenType.sctmult; break;
                            case '/': type = TTokenType.dcmtdiv; break;
                            case '%': type = TTokenType.dcmtpercent; break;
                            case '(': case ')': case ',': case '.': case ';': type = TTokenType.ttsymbol; break;
                            default: throw new ParseException(TSyntaxParseError.SyntaxError);
                        }
                    }
                }
                var t = new TSourceToken { TokenType = type, AsText = s.Substring(start, i - start), list = tokens, index = tokens.Count };
                tokens.Add(t);
                if (t.Solid) solid.Add(t);
            }
        }

        static char At(string s, int i) => i < s.Length ? s[i] : '\0';

        // ---- token helpers ----
        TSourceToken Peek(int ahead = 0) => pos + ahead < solid.Count ? solid[pos + ahead] : null;
        TSourceToken Prev => solid[pos - 1];
        bool IsKw(string kw, int ahead = 0) { var t = Peek(ahead); return t != null && t.TokenType == TTokenType.ttkeyword && string.Equals(t.AsText, kw, StringComparison.OrdinalIgnoreCase); }
        bool IsSym(string sym, int ahead = 0) { var t = Peek(ahead); return t != null && t.TokenType != TTokenType.ttkeyword && t.TokenType != TTokenType.ttsqstring && t.TokenType != TTokenType.ttidentifier && t.AsText == sym; }
        bool AcceptKw(string kw) { if (!IsKw(kw)) return false; pos++; return true; }
        bool AcceptSym(string sym) { if (!IsSym(sym)) return false; pos++; return true; }
        TSourceToken Next()
        {
            if (pos >= solid.Count) throw new ParseException(TSyntaxParseError.UnexpectedEnd);
            return solid[pos++];
        }
        void ExpectKw(string kw) { if (!AcceptKw(kw)) throw Error(); }
        void ExpectSym(string sym) { if (!AcceptSym(sym)) throw Error(); }
        ParseException Error() => new ParseException(pos >= solid.Count ? TSyntaxParseError.UnexpectedEnd : TSyntaxParseError.SyntaxError);
        T Span<T>(T node, int from) where T : TLz_Node { node.First = solid[from]; node.Last = Prev; return node; }
        bool IsName(int ahead = 0) { var t = Peek(ahead); return t != null && t.TokenType == TTokenType.ttidentifier; }
        /// <summary>True when the next tokens are "(" ... "(" SELECT: a parenthesised query.</summary>
        bool AtSubquery() { int i = 0; while (IsSym("(", i)) i++; return i > 0 && IsKw("SELECT", i); }

        // ---- statements ----
        TCustomSqlStatement Statement()
        {
            if (IsKw("SELECT") || AtSubquery()) return Query();
            var type = IsKw("INSERT") ? TSqlStatementType.sstInsert : IsKw("UPDATE") ? TSqlStatementType.sstUpdate : IsKw("DELETE") ? TSqlStatementType.sstDelete : TSqlStatementType.sstUnknown;
            // In this stub, any statement that does not start with SELECT, a bracketed query,
            // INSERT, UPDATE or DELETE (for example CREATE TABLE) fails the whole parse with a
            // syntax error, whereas the real parser reads DDL statements as well.
            if (type == TSqlStatementType.sstUnknown) throw Error();
            // Other statements are only classified: their text runs to the next ";" outside brackets.
            int from = pos, depth = 0;
            while (pos < solid.Count && !(depth == 0 && IsSym(";"))) { if (IsSym("(")) depth++; else if (IsSym(")")) depth--; pos++; }
            return Span(new TCustomSqlStatement { SqlStatementType = type }, from);
        }

        TSelectSqlStatement Query()
        {
            int from = pos;
            TSelectSqlStatement stmt = QueryTerm();
            while (true)
            {
                TSelectSetType set;
                if (AcceptKw("UNION")) set = AcceptKw("ALL") ? TSelectSetType.rstUnionAll : TSelectSetType.rstUnion;
                else if (AcceptKw("MINUS")) set = TSelectSetType.rstMinus;
                else if (AcceptKw("INTERSECT")) set = TSelectSetType.rstIntersect;
                else break;
                TSelectSqlStatement right = QueryTerm();
                stmt = Span(new TSelectSqlStatement { SelectSetType = set, LeftStmt = stmt, RightStmt = right }, from);
            }
            if (IsKw("ORDER"))
            {
                pos++; ExpectKw("BY");
                var list = new TLzOrderByList(); int lf = pos;
                do
                {
                    int f = pos; var o = new TLzOrderBy { SortExpr = Expression() };
                    o.SortType = AcceptKw("ASC") ? TLzSortType.dbstAsc : AcceptKw("DESC") ? TLzSortType.dbstDesc : TLzSortType.dbstNone;
                    list.items.Add(Span(o, f));
                } while (AcceptSym(","));
                stmt.SortClause = Span(list, lf);
            }
            return Span(stmt, from);
        }

        TSelectSqlStatement QueryTerm()
        {
            if (AcceptSym("(")) { var inner = Query(); ExpectSym(")"); return inner; }
            int from = pos;
            ExpectKw("SELECT");
            var s = new TSelectSqlStatement();
            if (IsKw("DISTINCT") || IsKw("UNIQUE")) { pos++; s.SelectDistinct = Span(new TLz_SelectDistinct(), pos - 1); }
            else AcceptKw("ALL");
            if (AcceptKw("TOP"))
            {
                var n = Next();
                if (n.TokenType != TTokenType.ttnumber || !int.TryParse(n.AsText, NumberStyles.None, CultureInfo.InvariantCulture, out int top)) throw Error();
                s.topclause = Span(new TLzTopClause { topnumber = top }, pos - 2);
            }
            s.Fields = new TLzFieldList(); int lf = pos;
            do s.Fields.items.Add(Field()); while (AcceptSym(","));
            Span(s.Fields, lf);
            ExpectKw("FROM");
            s.JoinTables = new TlzJoinList(); lf = pos;
            do s.JoinTables.items.Add(Join()); while (AcceptSym(","));
            Span(s.JoinTables, lf);
            if (AcceptKw("WHERE")) s.WhereClause = Condition();
            if (IsKw("GROUP"))
            {
                int f = pos; pos++; ExpectKw("BY");
                var list = new TLz_List(); int lstart = pos;
                do list.items.Add(Expression()); while (AcceptSym(","));
                s.GroupbyClause = Span(new TLzCustomExpression { oper = TLzOpType.dbetGroupBy, opname = solid[f], lexpr = Span(list, lstart) }, f);
            }
            if (AcceptKw("HAVING")) s.HavingClause = Condition();
            return Span(s, from);
        }

        TLzField Field()
        {
            int from = pos;
            var f = new TLzField();
            if (AcceptSym("*")) f.FieldExpr = Span(new TLzCustomExpression { oper = TLzOpType.dbetStarExpression, opname = Prev }, from);
            else f.FieldExpr = Expression();
            f.aliasclause = Alias();
            return Span(f, from);
        }

        TSourceToken Alias()
        {
            if (AcceptKw("AS")) { if (!IsName()) throw Error(); return Next(); }
            return IsName() ? Next() : null;
        }

        // ---- FROM ----
        TLzJoin Join()
        {
            int from = pos;
            var j = new TLzJoin();
            object left = TableRef();
            while (true)
            {
                int f = pos;
                TSelectJoinType type;
                if (AcceptKw("JOIN")) type = TSelectJoinType.jtInner;
                else if (AcceptKw("INNER")) { ExpectKw("JOIN"); type = TSelectJoinType.jtInner; }
                else if (AcceptKw("CROSS")) { ExpectKw("JOIN"); type = TSelectJoinType.jtCross; }
                else if (AcceptKw("LEFT")) type = AcceptKw("OUTER") ? TSelectJoinType.jtOuterLeft : TSelectJoinType.jtLeft;
                else if (AcceptKw("RIGHT")) type = AcceptKw("OUTER") ? TSelectJoinType.jtOuterRight : TSelectJoinType.jtRight;
                else if (AcceptKw("FULL")) type = AcceptKw("OUTER") ? TSelectJoinType.jtOuterFull : TSelectJoinType.jtFull;
                else break;
                if (type != TSelectJoinType.jtInner && type != TSelectJoinType.jtCross) ExpectKw("JOIN");
                var item = new TLzJoinItem { JoinType = type };
                object right = TableRef();
                if (right is TLzJoin rj) { item.JoinItemTableType = TJoinTableType.dbjtjoin; item.JoinItemJoin = rj; }
                else { item.JoinItemTableType = TJoinTableType.dbjttable; item.JoinItemTable = (TLzTable)right; }
                if (AcceptKw("ON")) { item.JoinQualType = TSelectJoinQual.jqualOn; item.JoinQual = Condition(); }
                else if (AcceptKw("USING"))
                {
                    item.JoinQualType = TSelectJoinQual.jqualUsing;
                    int lf = pos; ExpectSym("("); var cols = new TLz_List();
                    do cols.items.Add(Primary()); while (AcceptSym(","));
                    ExpectSym(")");
                    item.JoinQual = Span(new TLzCustomExpression { oper = TLzOpType.dbetList, lexpr = cols }, lf);
                }
                j.JoinItems.items.Add(Span(item, f));
            }
            if (left is TLzJoin lj)
            {
                if (j.JoinItems.Count() == 0) return lj;   // "(a JOIN b)" alone is that join
                j.JoinTableType = TJoinTableType.dbjtjoin; j.JoinJoin = lj;
            }
            else { j.JoinTable = (TLzTable)left; j.JoinTableType = j.JoinItems.Count() == 0 ? TJoinTableType.dbjtnone : TJoinTableType.dbjttable; }
            return Span(j, from);
        }

        /// <summary>A table, a sub-query with its alias, or a parenthesised join (returned as TLzJoin).</summary>
        object TableRef()
        {
            int from = pos;
            var t = new TLzTable();
            if (AtSubquery())
            {
                ExpectSym("("); t.SubQuery = Query(); ExpectSym(")");
                t.TableType = TLzTableType.SubSelect;
            }
            else if (AcceptSym("("))
            {
                var inner = Join(); ExpectSym(")");
                return inner;
            }
            else
            {
                if (!IsName()) throw Error();
                t.TableName = Next().AsText;
                if (AcceptSym(".")) { if (!IsName()) throw Error(); t.TablePrefix = t.TableName; t.TableName = Next().AsText; }
                t.TableType = TLzTableType.SimpleTable;
            }
            t.aliasclause = Alias();
            return Span(t, from);
        }

        // ---- conditions ----
        TLzCustomExpression Condition()
        {
            int from = pos;
            var left = AndCondition();
            while (IsKw("OR")) { var op = Next(); left = Span(new TLzCustomExpression { oper = TLzOpType.dbetOr, opname = op, lexpr = left, rexpr = AndCondition() }, from); }
            return left;
        }

        TLzCustomExpression AndCondition()
        {
            int from = pos;
            var left = NotCondition();
            while (IsKw("AND")) { var op = Next(); left = Span(new TLzCustomExpression { oper = TLzOpType.dbetAnd, opname = op, lexpr = left, rexpr = NotCondition() }, from); }
            return left;
        }

        TLzCustomExpression NotCondition()
        {
            int from = pos;
            if (IsKw("NOT")) { var op = Next(); return Span(new TLzCustomExpression { oper = TLzOpType.dbetNot, opname = op, rexpr = NotCondition() }, from); }
            return Predicate();
        }

        TLzCustomExpression Predicate()
        {
            int from = pos;
            var left = Expression();
            var t = Peek();
            if (t == null) return left;
            TLzOpType oper; TSourceToken op = t;
            TLz_Node right;
            if (t.TokenType == TTokenType.dcmtEqual || t.TokenType == TTokenType.dcmtLargerThen || t.TokenType == TTokenType.dcmtLessThen)
            { pos++; oper = TLzOpType.dbetOperator; right = Expression(); }
            else if (t.TokenType == TTokenType.ttsymbol && (t.AsText == "<=" || t.AsText == ">=" || t.AsText == "<>" || t.AsText == "!="))
            { pos++; oper = TLzOpType.dbetLZAAnyOperator; right = Expression(); }
            else if (IsKw("LIKE")) { pos++; oper = TLzOpType.dbetLZAlike; right = Expression(); }
            else if (IsKw("IN")) { pos++; oper = TLzOpType.dbetLZAinExpression; right = InList(); }
            else if (IsKw("NOT") && IsKw("LIKE", 1)) { pos += 2; oper = TLzOpType.dbetLZAnotlike; right = Expression(); }
            else if (IsKw("NOT") && IsKw("IN", 1)) { pos += 2; oper = TLzOpType.dbetLZAnotin; right = InList(); }
            else if (IsKw("IS"))
            {
                pos++;
                oper = AcceptKw("NOT") ? TLzOpType.dbetLZAslexprnotnull : TLzOpType.dbetLZAslexprisnull;
                ExpectKw("NULL"); right = null;
            }
            else return left;
            return Span(new TLzCustomExpression { oper = oper, opname = op, lexpr = left, rexpr = right }, from);
        }

        /// <summary>"(" query ")" as a dbetSelect node, or "(" e1, e2 ... ")" as a dbetList node over a TLz_List.</summary>
        TLzCustomExpression InList()
        {
            int from = pos;
            if (AtSubquery())
            {
                ExpectSym("("); var q = Query(); ExpectSym(")");
                return Span(new TLzCustomExpression { oper = TLzOpType.dbetSelect, lexpr = q }, from);
            }
            ExpectSym("(");
            var list = new TLz_List(); int lf = pos;
            do list.items.Add(Expression()); while (AcceptSym(","));
            Span(list, lf);
            ExpectSym(")");
            return Span(new TLzCustomExpression { oper = TLzOpType.dbetList, lexpr = list }, from);
        }

        // ---- expressions ----
        TLzCustomExpression Expression()
        {
            int from = pos;
            var left = Term();
            while (IsSym("+") || IsSym("-") || IsSym("||"))
            {
                var op = Next();
                var oper = op.AsText == "||" ? TLzOpType.dbetLZAAnyOperator : TLzOpType.dbetminus;
                left = Span(new TLzCustomExpression { oper = oper, opname = op, lexpr = left, rexpr = Term() }, from);
            }
            return left;
        }

        TLzCustomExpression Term()
        {
            int from = pos;
            var left = Unary();
            while (IsSym("*") || IsSym("/") || IsSym("%"))
            {
                var op = Next();
                left = Span(new TLzCustomExpression { oper = TLzOpType.dbetminus, opname = op, lexpr = left, rexpr = Unary() }, from);
            }
            return left;
        }

        TLzCustomExpression Unary()
        {
            int from = pos;
            if (IsSym("-") || IsSym("+"))
            {
                var op = Next();
                return Span(new TLzCustomExpression { oper = op.AsText == "-" ? TLzOpType.dbetminus : TLzOpType.dbetplus, opname = op, rexpr = Unary() }, from);
            }
            return Primary();
        }

        TLzCustomExpression Primary()
        {
            int from = pos;
            var t = Peek();
            if (t == null) throw Error();
            if (t.TokenType == TTokenType.ttnumber || t.TokenType == TTokenType.ttsqstring || IsKw("NULL"))
            {
                pos++;
                var tag = t.TokenType == TTokenType.ttsqstring ? TNodeTag.T_String : t.TokenType == TTokenType.ttkeyword ? TNodeTag.T_Null
                    : t.AsText.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0 ? TNodeTag.T_Float : TNodeTag.T_Integer;
                return Span(new TLzCustomExpression { oper = TLzOpType.dbetConst, lexpr = Span(new TLz_A_Const { valtype = tag }, from) }, from);
            }
            if (AtSubquery())
            {
                ExpectSym("("); var q = Query(); ExpectSym(")");
                return Span(new TLzCustomExpression { oper = TLzOpType.dbetSelect, lexpr = q }, from);
            }
            if (AcceptSym("("))
            {
                // A bracket holds a condition or expression, or a list of expressions.
                TLz_Node inner = Condition();
                if (IsSym(","))
                {
                    var list = new TLz_List(); list.items.Add(inner);
                    while (AcceptSym(",")) list.items.Add(Expression());
                    inner = Span(list, from + 1);
                }
                ExpectSym(")");
                return Span(new TLzCustomExpression { oper = TLzOpType.dbetList, lexpr = inner }, from);
            }
            if (!IsName()) throw Error();
            // name(.name)* : a column reference, "t.*", or a function call
            var parts = new List<TSourceToken> { Next() };
            while (IsSym("."))
            {
                pos++;
                if (IsSym("*")) { parts.Add(Next()); break; }
                if (!IsName()) throw Error();
                parts.Add(Next());
            }
            if (AcceptSym("("))
            {
                var fc = new TLz_FuncCall { FunctionName = string.Join(".", parts.ConvertAll(p => p.AsText)) };
                if (AcceptSym("*")) fc.agg_star = true;
                else if (!IsSym(")"))
                {
                    AcceptKw("DISTINCT"); AcceptKw("ALL");
                    fc.args = new TLz_List(); int lf = pos;
                    do fc.args.items.Add(Expression()); while (AcceptSym(","));
                    Span(fc.args, lf);
                }
                ExpectSym(")");
                return Span(new TLzCustomExpression { oper = TLzOpType.dbetLZAFunCall, lexpr = Span(fc, from) }, from);
            }
            var attr = new TLz_Attr { lastname = parts[parts.Count - 1].AsText };
            if (parts.Count > 1)
            {
                attr.tablesourcetoken = parts[parts.Count - 2];
                for (int i = 0; i < parts.Count - 1; i++) attr.Prefix += parts[i].AsText + ".";
            }
            return Span(new TLzCustomExpression { oper = TLzOpType.dbetLZAlink, lexpr = Span(attr, from) }, from);
        }
    }
}
