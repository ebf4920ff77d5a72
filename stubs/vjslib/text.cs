// Replacement for the J# runtime (vjslib): java.text (SimpleDateFormat, MessageFormat, DecimalFormat,
// Collator) over System.Globalization.
using System.Globalization;
using Sys = global::System;

namespace java.text
{
    /// <summary>
    /// Provides java.text formatters over System.Globalization. SimpleDateFormat walks its pattern
    /// with one tokenizer for both format and parse. DecimalFormat hands its pattern to .NET custom
    /// numeric formatting, and MessageFormat expands brace arguments through those two. Collator
    /// maps strengths onto CompareOptions.
    /// </summary>
    [Sys.Serializable] public class ParseException : java.lang.Exception
    {
        /// <summary>
        /// The error offset is dropped rather than kept for getErrorOffset as Java's ParseException
        /// does.
        /// </summary>
        public ParseException(string m, int errorOffset) : base(m) { }
    }

    public abstract class Format
    {
        public abstract string format(object o);
    }

    public abstract class DateFormat : Format
    {
        protected java.util.TimeZone zone = java.util.TimeZone.getDefault();
        protected bool lenient = true;
        public abstract string format(java.util.Date d);
        public abstract java.util.Date parse(string s);
        public override string format(object o) => o is java.util.Date d ? format(d) : o is java.lang.Number n ? format(new java.util.Date(n.longValue())) : throw new java.lang.IllegalArgumentException("Cannot format given Object as a Date");
        public virtual void setTimeZone(java.util.TimeZone z) { zone = z; }
        public virtual java.util.TimeZone getTimeZone() => zone;
        public static DateFormat getInstance() => new SimpleDateFormat("M/d/yy h:mm a");
    }

    /// <summary>SimpleDateFormat: Java pattern letters (y M d H h m s S E a z Z D k K), quoted text in '...'.</summary>
    public class SimpleDateFormat : DateFormat
    {
        string pattern; readonly CultureInfo culture;
        public SimpleDateFormat() : this("M/d/yy h:mm a") { }
        public SimpleDateFormat(string pattern) : this(pattern, java.util.Locale.getDefault()) { }
        public SimpleDateFormat(string pattern, java.util.Locale locale) { applyPattern(pattern); culture = locale.culture(); }
        public virtual string toPattern() => pattern;
        public virtual void applyPattern(string p)
        {
            tokens(p ?? throw new java.lang.NullPointerException(), (c, n) => { if (char.IsLetter(c) && "GyMdkHmsSEDFwWahKzZ".IndexOf(c) < 0) throw new java.lang.IllegalArgumentException("Illegal pattern character '" + c + "'"); });
            pattern = p;
        }
        /// <summary>Walks the pattern: letter runs as (letter, count); literal text as ('\0', text) through the callback's string form.</summary>
        static void tokens(string p, Sys.Action<char, int> letter, Sys.Action<string> literal = null)
        {
            for (int i = 0; i < p.Length;)
            {
                char c = p[i];
                if (c == '\'')
                {
                    int j = i + 1; var sb = new Sys.Text.StringBuilder();
                    if (j < p.Length && p[j] == '\'') { literal?.Invoke("'"); i += 2; continue; }
                    for (; j < p.Length; j++) { if (p[j] == '\'') { if (j + 1 < p.Length && p[j + 1] == '\'') { sb.Append('\''); j++; } else break; } else sb.Append(p[j]); }
                    literal?.Invoke(sb.ToString()); i = j + 1;
                }
                else if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z')) { int j = i; while (j < p.Length && p[j] == c) j++; letter(c, j - i); i = j; }
                else { literal?.Invoke(c.ToString()); i++; }
            }
        }
        public override string format(java.util.Date d)
        {
            long ms = d.getTime();
            var t = zone.toLocal(ms); int off = zone.getOffset(ms) / 60000;
            var sb = new Sys.Text.StringBuilder();
            tokens(pattern, (c, n) =>
            {
                string num(int v) => v.ToString(CultureInfo.InvariantCulture).PadLeft(n, '0');
                switch (c)
                {
                    case 'G': sb.Append("AD"); break;
                    case 'y': sb.Append(n == 2 ? (t.Year % 100).ToString("00") : num(t.Year)); break;
                    case 'M': sb.Append(n >= 4 ? culture.DateTimeFormat.GetMonthName(t.Month) : n == 3 ? culture.DateTimeFormat.GetAbbreviatedMonthName(t.Month) : num(t.Month)); break;
                    case 'd': sb.Append(num(t.Day)); break;
                    case 'H': sb.Append(num(t.Hour)); break;
                    case 'k': sb.Append(num(t.Hour == 0 ? 24 : t.Hour)); break;
                    case 'K': sb.Append(num(t.Hour % 12)); break;
                    case 'h': sb.Append(num(t.Hour % 12 == 0 ? 12 : t.Hour % 12)); break;
                    case 'm': sb.Append(num(t.Minute)); break;
                    case 's': sb.Append(num(t.Second)); break;
                    case 'S': sb.Append(num(t.Millisecond)); break;
                    case 'E': sb.Append(n >= 4 ? culture.DateTimeFormat.GetDayName(t.DayOfWeek) : culture.DateTimeFormat.GetAbbreviatedDayName(t.DayOfWeek)); break;
                    case 'D': sb.Append(num(t.DayOfYear)); break;
                    case 'F': sb.Append(num((t.Day - 1) / 7 + 1)); break;
                    case 'w': sb.Append(num(CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(t, CalendarWeekRule.FirstDay, Sys.DayOfWeek.Sunday))); break;
                    case 'W': sb.Append(num((t.Day + (int)new Sys.DateTime(t.Year, t.Month, 1).DayOfWeek - 1) / 7 + 1)); break;
                    // AM and PM are fixed English text, where Java takes the locale's am/pm
                    // strings; era G is likewise always AD.
                    case 'a': sb.Append(t.Hour < 12 ? "AM" : "PM"); break;
                    // Always a GMT offset such as GMT+05:30, never a zone's short name such as
                    // PST, which Java prints for z.
                    case 'z': sb.Append(off == 0 ? "GMT" : "GMT" + (off < 0 ? "-" : "+") + (Sys.Math.Abs(off) / 60).ToString("00") + ":" + (Sys.Math.Abs(off) % 60).ToString("00")); break;
                    case 'Z': sb.Append((off < 0 ? "-" : "+") + (Sys.Math.Abs(off) / 60).ToString("00") + (Sys.Math.Abs(off) % 60).ToString("00")); break;
                }
            }, s => sb.Append(s));
            return sb.ToString();
        }
        /// <summary>parse: the text must follow the pattern; numbers may have fewer digits than the pattern.</summary>
        public override java.util.Date parse(string s)
        {
            if (s == null) throw new java.lang.NullPointerException();
            int pos = 0, year = 1970, month = 1, day = 1, hour = 0, min = 0, sec = 0, milli = 0; bool pm = false, ampm = false; int? off = null;
            string fail = null;
            var parts = new Sys.Collections.Generic.List<(char c, int n, string lit)>();
            tokens(pattern, (c, n) => parts.Add((c, n, null)), l => parts.Add(('\0', 0, l)));
            for (int k = 0; k < parts.Count && fail == null; k++)
            {
                var (c, n, lit) = parts[k];
                if (lit != null) { if (string.CompareOrdinal(s, pos, lit, 0, lit.Length) != 0) fail = lit; else pos += lit.Length; continue; }
                bool nextIsNumber = k + 1 < parts.Count && parts[k + 1].lit == null;
                int number(int max)
                {
                    int start = pos, limit = nextIsNumber ? n : max;
                    if (pos < s.Length && (s[pos] == '-' || s[pos] == '+') && c == 'y') pos++;
                    while (pos < s.Length && char.IsDigit(s[pos]) && pos - start < limit) pos++;
                    if (pos == start) { fail = c.ToString(); return 0; }
                    return int.Parse(s.Substring(start, pos - start), CultureInfo.InvariantCulture);
                }
                int name(string[] names, string[] abbr)
                {
                    for (int i = 0; i < names.Length; i++)
                        foreach (var x in new[] { names[i], abbr[i] })
                            if (x.Length > 0 && string.Compare(s, pos, x, 0, x.Length, true, culture) == 0) { pos += x.Length; return i; }
                    fail = c.ToString(); return 0;
                }
                switch (c)
                {
                    case 'y': { int st = pos; year = number(9); if (pos - st <= 2 && n <= 2) year += year + 2000 > Sys.DateTime.Now.Year + 20 ? 1900 : 2000; break; }
                    case 'M': month = n >= 3 ? name(culture.DateTimeFormat.MonthNames, culture.DateTimeFormat.AbbreviatedMonthNames) + 1 : number(2); break;
                    case 'd': day = number(2); break;
                    case 'H': case 'k': hour = number(2) % 24; break;
                    case 'h': case 'K': hour = number(2) % 12; break;
                    case 'm': min = number(2); break;
                    case 's': sec = number(2); break;
                    case 'S': milli = number(3); break;
                    case 'D': case 'F': case 'w': case 'W': number(3); break;
                    case 'E': name(culture.DateTimeFormat.DayNames, culture.DateTimeFormat.AbbreviatedDayNames); break;
                    case 'a': ampm = true; pm = name(new[] { "AM", "PM" }, new[] { "", "" }) == 1; break;
                    case 'G': name(new[] { "BC", "AD" }, new[] { "", "" }); break;
                    case 'z': case 'Z':
                        {
                            // Only GMT or UTC with an optional offset, or a bare offset, is
                            // accepted. A zone name such as PST, which Java's parse accepts for z,
                            // makes the parse fail.
                            var m = Sys.Text.RegularExpressions.Regex.Match(s.Substring(pos), @"^(?:GMT|UTC)?(?:([+-])(\d\d):?(\d\d))?");
                            if (m.Length == 0) { fail = "z"; break; }
                            pos += m.Length; off = m.Groups[1].Success ? (m.Groups[1].Value == "-" ? -1 : 1) * (int.Parse(m.Groups[2].Value) * 60 + int.Parse(m.Groups[3].Value)) : 0;
                            break;
                        }
                }
            }
            if (fail != null) throw new ParseException("Unparseable date: \"" + s + "\"", pos);
            if (ampm && pm) hour += 12;
            if (!lenient && (month < 1 || month > 12 || day < 1 || day > Sys.DateTime.DaysInMonth(year, Sys.Math.Max(1, Sys.Math.Min(12, month))) || hour > 23 || min > 59 || sec > 59))
                throw new ParseException("Unparseable date: \"" + s + "\"", 0);
            var local = new Sys.DateTime(year, 1, 1, 0, 0, 0, Sys.DateTimeKind.Unspecified).AddMonths(month - 1).AddDays(day - 1).AddHours(hour).AddMinutes(min).AddSeconds(sec).AddMilliseconds(milli);
            long guess = (long)(local - new Sys.DateTime(1970, 1, 1)).TotalMilliseconds;
            return new java.util.Date(off.HasValue ? guess - off.Value * 60000L : guess - zone.getOffset(guess - zone.getRawOffset()));
        }
    }

    public abstract class NumberFormat : Format
    {
        public abstract string format(double d);
        public virtual string format(long l) => format((double)l);
        public override string format(object o) => o is java.lang.Number n ? format(n.doubleValue()) : o is Sys.IConvertible c && !(o is string) ? format(c.ToDouble(CultureInfo.InvariantCulture)) : throw new java.lang.IllegalArgumentException("Cannot format given Object as a Number");
        public abstract java.lang.Number parse(string s);
        public static NumberFormat getInstance() => new DecimalFormat("#,##0.###");
    }

    /// <summary>DecimalFormat over .NET custom numeric formats (same # 0 , . % E syntax), rounding half-even as Java.</summary>
    public class DecimalFormat : NumberFormat
    {
        string pattern;
        public DecimalFormat() : this("#,##0.###") { }
        public DecimalFormat(string pattern) { applyPattern(pattern); }
        public virtual void applyPattern(string p) { pattern = p ?? throw new java.lang.NullPointerException(); }
        public virtual string toPattern() => pattern;
        public override string format(double d)
        {
            if (double.IsNaN(d)) return "\uFFFD";
            int dot = pattern.Split(';')[0].IndexOf('.'); int dec = 0;
            if (dot >= 0) for (int i = dot + 1; i < pattern.Length && (pattern[i] == '0' || pattern[i] == '#'); i++) dec++;
            if (pattern.IndexOf('E') < 0 && Sys.Math.Abs(d) < 7.9e27) d = (double)Sys.Math.Round((decimal)d * (pattern.Contains("%") ? 100 : 1), dec, Sys.MidpointRounding.ToEven) / (pattern.Contains("%") ? 100 : 1);
            // Formatting uses invariant symbols, '.' and ',', whatever the default locale, where
            // Java's DecimalFormat uses the locale's symbols. Infinity prints as .NET's Infinity
            // text rather than Java's infinity sign.
            return d.ToString(pattern, CultureInfo.InvariantCulture);
        }
        public override java.lang.Number parse(string s)
        {
            var m = Sys.Text.RegularExpressions.Regex.Match(s ?? throw new java.lang.NullPointerException(), @"^[-+]?[\d,]*\.?\d*(?:E[-+]?\d+)?");
            string t = m.Value.Replace(",", "");
            if (t.Length == 0 || !double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) throw new ParseException("Unparseable number: \"" + s + "\"", 0);
            // A trailing percent sign divides by 100 whatever the pattern says. Java applies it
            // only when the pattern has a percent suffix, so #,##0 reads 50% as 50 in Java and 0.5
            // here.
            if (s.Substring(m.Length).StartsWith("%")) d /= 100;
            return d == Sys.Math.Floor(d) && Sys.Math.Abs(d) < long.MaxValue ? (java.lang.Number)new java.lang.Long((long)d) : new java.lang.Double(d);
        }
    }

    /// <summary>MessageFormat: {n}, {n,number[,integer|percent|pattern]}, {n,date|time[,style]}; '' is a quote, '...' literal.</summary>
    public class MessageFormat : Format
    {
        readonly string pattern;
        /// <summary>
        /// The pattern is not checked here. Java's constructor rejects a malformed pattern at once,
        /// while here unmatched braces or a bad argument number throw only when format runs.
        /// </summary>
        public MessageFormat(string pattern) { this.pattern = pattern; }
        public virtual string format(object[] args) => format(pattern, args);
        public override string format(object o) => format(pattern, (object[])o);
        public static string format(string pattern, object[] args)
        {
            var sb = new Sys.Text.StringBuilder();
            for (int i = 0; i < pattern.Length; i++)
            {
                char c = pattern[i];
                if (c == '\'')
                {
                    if (i + 1 < pattern.Length && pattern[i + 1] == '\'') { sb.Append('\''); i++; continue; }
                    int j = pattern.IndexOf('\'', i + 1); if (j < 0) j = pattern.Length;
                    sb.Append(pattern, i + 1, j - i - 1); i = j; continue;
                }
                if (c != '{') { sb.Append(c); continue; }
                int depth = 1, e = i + 1;
                for (; e < pattern.Length && depth > 0; e++) { if (pattern[e] == '{') depth++; else if (pattern[e] == '}') depth--; }
                if (depth > 0) throw new java.lang.IllegalArgumentException("Unmatched braces in the pattern.");
                var spec = pattern.Substring(i + 1, e - i - 2).Split(new[] { ',' }, 3);
                if (!int.TryParse(spec[0].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out int n)) throw new java.lang.IllegalArgumentException("can't parse argument number " + spec[0]);
                if (args == null || n >= args.Length) sb.Append('{').Append(n).Append('}');
                else sb.Append(arg(args[n], spec.Length > 1 ? spec[1].Trim() : null, spec.Length > 2 ? spec[2].Trim() : null));
                i = e - 1;
            }
            return sb.ToString();
        }
        static string arg(object a, string type, string style)
        {
            if (a == null) return "null";
            switch (type)
            {
                case "number":
                    // The currency style formats as a plain number with no currency symbol, unlike
                    // Java, which uses the locale's currency format.
                    return (style == "integer" ? new DecimalFormat("#,##0") : style == "percent" ? new DecimalFormat("#,##0%") : style == null || style == "currency" ? new DecimalFormat("#,##0.###") : new DecimalFormat(style)).format(a);
                case "date": return (style == "short" ? new SimpleDateFormat("M/d/yy") : style == "long" ? new SimpleDateFormat("MMMM d, yyyy") : style == null || style == "medium" ? new SimpleDateFormat("MMM d, yyyy") : new SimpleDateFormat(style)).format(a);
                case "time": return (style == "short" ? new SimpleDateFormat("h:mm a") : style == null || style == "medium" ? new SimpleDateFormat("h:mm:ss a") : new SimpleDateFormat(style)).format(a);
            }
            if (a is java.util.Date) return new SimpleDateFormat("M/d/yy h:mm a").format(a);
            if (a is java.lang.Number || (a is Sys.IConvertible && !(a is string) && !(a is bool) && !(a is char))) return NumberFormat.getInstance().format(a);
            return java.lang.StringValue.of(a);
        }
    }

    /// <summary>Collator: locale-aware string order; PRIMARY ignores case and accents, SECONDARY ignores case.</summary>
    public class Collator : java.util.Comparator
    {
        public const int PRIMARY = 0, SECONDARY = 1, TERTIARY = 2, IDENTICAL = 3;
        readonly CompareInfo info; int strength = TERTIARY;
        Collator(CultureInfo c) { info = c.CompareInfo; }
        public static Collator getInstance() => new Collator(java.util.Locale.getDefault().culture());
        public static Collator getInstance(java.util.Locale l) => new Collator(l.culture());
        public virtual void setStrength(int s) { if (s < PRIMARY || s > IDENTICAL) throw new java.lang.IllegalArgumentException("Incorrect comparison level."); strength = s; }
        CompareOptions options => strength == PRIMARY ? CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace : strength == SECONDARY ? CompareOptions.IgnoreCase : CompareOptions.None;
        public virtual int compare(string a, string b)
        {
            int r = Sys.Math.Sign(info.Compare(a, b, options));
            return r == 0 && strength == IDENTICAL ? Sys.Math.Sign(string.CompareOrdinal(a, b)) : r;
        }
        public virtual int compare(object a, object b) => compare((string)a, (string)b);
    }
}
