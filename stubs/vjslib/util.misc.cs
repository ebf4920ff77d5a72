// Replacement for the J# runtime (vjslib): java.util Properties, StringTokenizer, Date, Calendar,
// GregorianCalendar, TimeZone, Locale, Random, BitSet and resource bundles over the .NET library.
using System.Globalization;
using Sys = global::System;
using Gen = global::System.Collections.Generic;

namespace java.util
{
    /// <summary>Properties: a Hashtable of strings with defaults, read and written in the .properties format.</summary>
    public class Properties : Hashtable
    {
        protected Properties defaults;
        public Properties() { } public Properties(Properties defaults) { this.defaults = defaults; }
        public virtual string getProperty(string key) { object v = base.get(key); return v as string ?? defaults?.getProperty(key); }
        public virtual string getProperty(string key, string def) => getProperty(key) ?? def;
        public virtual object setProperty(string key, string value) => put(key, value);
        public virtual void load(java.io.InputStream input) => parse(new Sys.IO.StreamReader(input.toStream(), Sys.Text.Encoding.GetEncoding(28591)).ReadToEnd());
        public virtual void load(java.io.Reader reader) { var sb = new Sys.Text.StringBuilder(); int c; while ((c = reader.read()) >= 0) sb.Append((char)c); parse(sb.ToString()); }
        void parse(string text)
        {
            var lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].TrimStart(' ', '\t', '\f');
                if (line.Length == 0 || line[0] == '#' || line[0] == '!') continue;
                while (endsWithContinuation(line) && n + 1 < lines.Length) line = line.Substring(0, line.Length - 1) + lines[++n].TrimStart(' ', '\t', '\f');
                int i = 0; var key = new Sys.Text.StringBuilder();
                for (; i < line.Length; i++)
                {
                    char c = line[i];
                    if (c == '\\' && i + 1 < line.Length) { i = unescape(line, i, key); continue; }
                    if (c == '=' || c == ':' || c == ' ' || c == '\t' || c == '\f') break;
                    key.Append(c);
                }
                while (i < line.Length && (line[i] == ' ' || line[i] == '\t' || line[i] == '\f')) i++;
                if (i < line.Length && (line[i] == '=' || line[i] == ':')) i++;
                while (i < line.Length && (line[i] == ' ' || line[i] == '\t' || line[i] == '\f')) i++;
                var value = new Sys.Text.StringBuilder();
                for (; i < line.Length; i++) { if (line[i] == '\\' && i + 1 < line.Length) i = unescape(line, i, value); else value.Append(line[i]); }
                put(key.ToString(), value.ToString());
            }
        }
        static bool endsWithContinuation(string l) { int k = 0; for (int i = l.Length - 1; i >= 0 && l[i] == '\\'; i--) k++; return k % 2 == 1; }
        static int unescape(string s, int i, Sys.Text.StringBuilder sb)
        {
            char c = s[++i];
            switch (c)
            {
                case 't': sb.Append('\t'); break; case 'n': sb.Append('\n'); break; case 'r': sb.Append('\r'); break; case 'f': sb.Append('\f'); break;
                case 'u' when i + 4 < s.Length: sb.Append((char)int.Parse(s.Substring(i + 1, 4), NumberStyles.HexNumber)); i += 4; break;
                default: sb.Append(c); break;
            }
            return i;
        }
        public virtual void store(java.io.OutputStream output, string header)
        {
            var sb = new Sys.Text.StringBuilder();
            if (header != null) sb.Append('#').Append(header).Append('\n');
            sb.Append('#').Append(new Date().ToString()).Append('\n');
            for (var e = keys(); e.hasMoreElements();)
            {
                string k = (string)e.nextElement();
                sb.Append(escape(k, true)).Append('=').Append(escape((string)get(k), false)).Append('\n');
            }
            foreach (char c in sb.ToString()) output.write(c < 256 ? c : '?');
            output.flush();
        }
        public virtual void save(java.io.OutputStream output, string header) => store(output, header);
        static string escape(string s, bool key)
        {
            var sb = new Sys.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break; case '\t': sb.Append("\\t"); break; case '\n': sb.Append("\\n"); break; case '\r': sb.Append("\\r"); break; case '\f': sb.Append("\\f"); break;
                    case ' ' when key || i == 0: sb.Append("\\ "); break;
                    case '=': case ':': case '#': case '!': sb.Append('\\').Append(c); break;
                    default: if (c < 0x20 || c > 0x7e) sb.Append("\\u").Append(((int)c).ToString("X4")); else sb.Append(c); break;
                }
            }
            return sb.ToString();
        }
    }

    public class StringTokenizer : Enumeration
    {
        readonly string s; string delims; readonly bool returnDelims; int pos;
        public StringTokenizer(string s) : this(s, " \t\n\r\f", false) { }
        public StringTokenizer(string s, string delims) : this(s, delims, false) { }
        public StringTokenizer(string s, string delims, bool returnDelims) { this.s = s ?? throw new java.lang.NullPointerException(); this.delims = delims; this.returnDelims = returnDelims; }
        bool isDelim(char c) => delims != null && delims.IndexOf(c) >= 0;
        int skip(int p) { if (!returnDelims) while (p < s.Length && isDelim(s[p])) p++; return p; }
        int scan(int p)
        {
            int start = p;
            while (p < s.Length && !isDelim(s[p])) p++;
            if (returnDelims && p == start && p < s.Length) p++;
            return p;
        }
        public virtual bool hasMoreTokens() => skip(pos) < s.Length;
        public virtual string nextToken()
        {
            pos = skip(pos);
            if (pos >= s.Length) throw new NoSuchElementException();
            int start = pos; pos = scan(pos);
            return s.Substring(start, pos - start);
        }
        public virtual string nextToken(string delims) { this.delims = delims; return nextToken(); }
        public virtual int countTokens() { int n = 0, p = pos; while ((p = skip(p)) < s.Length) { p = scan(p); n++; } return n; }
        public virtual bool hasMoreElements() => hasMoreTokens();
        public virtual object nextElement() => nextToken();
    }

    public class Date : java.lang.Comparable
    {
        internal long millis;
        public Date() { millis = java.lang.System.currentTimeMillis(); }
        public Date(long millis) { this.millis = millis; }
        public virtual long getTime() => millis;
        public virtual void setTime(long t) { millis = t; }
        public virtual bool before(Date d) => millis < d.millis;
        /// <summary>The Java 1.0 field getters, in the default time zone: year from 1900, month from 0.</summary>
        public virtual int getYear() => local().Year - 1900;
        public virtual int getMonth() => local().Month - 1;
        public virtual int getDate() => local().Day;
        public virtual int getDay() => (int)local().DayOfWeek;
        public virtual int getHours() => local().Hour;
        public virtual int getMinutes() => local().Minute;
        public virtual int getSeconds() => local().Second;
        public new virtual object MemberwiseClone() => base.MemberwiseClone();
        public virtual bool after(Date d) => millis > d.millis;
        public int compareTo(object o) { long m = ((Date)o).millis; return millis < m ? -1 : millis == m ? 0 : 1; }
        public override bool Equals(object o) => o is Date d && d.millis == millis;
        public override int GetHashCode() => (int)millis ^ (int)(millis >> 32);
        internal Sys.DateTime local() => TimeZone.getDefault().toLocal(millis);
        /// <summary>Java's Date.toString form: "EEE MMM dd HH:mm:ss zzz yyyy" in the default time zone.</summary>
        public override string ToString() { var t = local(); return t.ToString("ddd MMM dd HH:mm:ss ", CultureInfo.InvariantCulture) + TimeZone.getDefault().getID() + t.ToString(" yyyy", CultureInfo.InvariantCulture); }
    }

    public class TimeZone
    {
        internal readonly Sys.TimeZoneInfo tz; readonly string id;
        TimeZone(string id, Sys.TimeZoneInfo tz) { this.id = id; this.tz = tz; }
        /// <summary>getTimeZone: GMT/UTC, "GMT+hh:mm" and system zone ids; an unknown id gives GMT, as in Java.</summary>
        public static TimeZone getTimeZone(string id)
        {
            if (id == "GMT" || id == "UTC") return new TimeZone(id, Sys.TimeZoneInfo.Utc);
            if (id.StartsWith("GMT") && id.Length > 4 && Sys.TimeSpan.TryParse(id.Substring(4), CultureInfo.InvariantCulture, out var off))
                return new TimeZone(id, Sys.TimeZoneInfo.CreateCustomTimeZone(id, id[3] == '-' ? -off : off, id, id));
            try { return new TimeZone(id, Sys.TimeZoneInfo.FindSystemTimeZoneById(id)); }
            catch (Sys.Exception) { return new TimeZone("GMT", Sys.TimeZoneInfo.Utc); }
        }
        public static TimeZone getDefault() => new TimeZone(Sys.TimeZoneInfo.Local.Id, Sys.TimeZoneInfo.Local);
        public virtual string getID() => tz == Sys.TimeZoneInfo.Local && tz.Id == "Local" ? "GMT" : id;
        public virtual int getRawOffset() => (int)tz.BaseUtcOffset.TotalMilliseconds;
        public virtual int getOffset(long millis) => (int)tz.GetUtcOffset(Calendar.utc(millis)).TotalMilliseconds;
        internal Sys.DateTime toLocal(long millis) => Calendar.utc(millis).AddMilliseconds(getOffset(millis));
    }

    public sealed class Locale
    {
        readonly string language, country;
        public Locale(string language) : this(language, "") { }
        /// <summary>
        /// A null country becomes an empty one here, where Java's constructor throws
        /// NullPointerException for any null argument.
        /// </summary>
        public Locale(string language, string country) { this.language = (language ?? throw new java.lang.NullPointerException()).ToLowerInvariant(); this.country = (country ?? "").ToUpperInvariant(); }
        /// <summary>
        /// The variant is dropped, so it takes no part in equals, hashCode or toString, unlike
        /// Java, which keeps it.
        /// </summary>
        public Locale(string language, string country, string variant) : this(language, country) { }
        public static Locale getDefault()
        {
            var c = CultureInfo.CurrentCulture; string n = c.Name; int i = n.IndexOf('-');
            return i < 0 ? new Locale(n.Length == 0 ? "en" : n, "") : new Locale(n.Substring(0, i), n.Substring(i + 1));
        }
        public string getLanguage() => language;
        internal CultureInfo culture() { try { return CultureInfo.GetCultureInfo(country.Length > 0 ? language + "-" + country : language); } catch (Sys.Exception) { return CultureInfo.InvariantCulture; } }
        public override bool Equals(object o) => o is Locale l && l.language == language && l.country == country;
        public override int GetHashCode() => ToString().GetHashCode();
        public override string ToString() => country.Length > 0 ? language + "_" + country : language;
    }

    public abstract class Calendar
    {
        public const int ERA = 0, YEAR = 1, MONTH = 2, WEEK_OF_YEAR = 3, DATE = 5, DAY_OF_MONTH = 5, DAY_OF_YEAR = 6, DAY_OF_WEEK = 7,
            AM_PM = 9, HOUR = 10, HOUR_OF_DAY = 11, MINUTE = 12, SECOND = 13, MILLISECOND = 14, ZONE_OFFSET = 15, DST_OFFSET = 16;
        public const int JANUARY = 0, FEBRUARY = 1, MARCH = 2, APRIL = 3, MAY = 4, JUNE = 5, JULY = 6, AUGUST = 7, SEPTEMBER = 8, OCTOBER = 9, NOVEMBER = 10, DECEMBER = 11;
        public const int SUNDAY = 1, MONDAY = 2, TUESDAY = 3, WEDNESDAY = 4, THURSDAY = 5, FRIDAY = 6, SATURDAY = 7, AM = 0, PM = 1;
        internal static readonly Sys.DateTime epoch = new Sys.DateTime(1970, 1, 1, 0, 0, 0, Sys.DateTimeKind.Utc);
        internal static Sys.DateTime utc(long millis) => epoch.AddMilliseconds(millis);
        protected long time; protected TimeZone zone;
        public static Calendar getInstance() => new GregorianCalendar();
        public static Calendar getInstance(TimeZone z) => new GregorianCalendar(z);
        public virtual Date getTime() => new Date(time);
        public virtual void setTime(Date d) { time = d.getTime(); }
        public virtual TimeZone getTimeZone() => zone;
        public virtual void setTimeZone(TimeZone z) { zone = z; }
        internal Sys.DateTime local() => zone.toLocal(time);
        void setLocal(Sys.DateTime l)
        {
            long guess = (long)(l - epoch).TotalMilliseconds;
            time = guess - zone.getOffset(guess - zone.getRawOffset());
        }
        public virtual int get(int field)
        {
            var t = local();
            switch (field)
            {
                case ERA: return 1; case YEAR: return t.Year; case MONTH: return t.Month - 1; case DAY_OF_MONTH: return t.Day;
                case DAY_OF_YEAR: return t.DayOfYear; case DAY_OF_WEEK: return (int)t.DayOfWeek + 1;
                // Weeks here always start on Sunday, and week 1 is the one holding January 1,
                // whatever the locale. Java's calendar takes both settings from the locale, and it
                // numbers the last days of December as week 1 of the next year once that week
                // reaches into January.
                case WEEK_OF_YEAR: return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(t, CalendarWeekRule.FirstDay, Sys.DayOfWeek.Sunday);
                case AM_PM: return t.Hour < 12 ? AM : PM; case HOUR: return t.Hour % 12; case HOUR_OF_DAY: return t.Hour;
                case MINUTE: return t.Minute; case SECOND: return t.Second; case MILLISECOND: return t.Millisecond;
                case ZONE_OFFSET: return zone.getRawOffset(); case DST_OFFSET: return zone.getOffset(time) - zone.getRawOffset();
                // WEEK_OF_MONTH (4) and DAY_OF_WEEK_IN_MONTH (8) have no case here and throw,
                // though Java's calendar returns them.
                default: throw new java.lang.ArrayIndexOutOfBoundsException(field);
            }
        }
        /// <summary>set: lenient as Java's default (a month of 12 rolls into the next year).</summary>
        public virtual void set(int field, int value)
        {
            var t = local();
            switch (field)
            {
                case YEAR: t = t.AddYears(value - t.Year); break;
                // The change applies at once and AddMonths clamps the day. On January 31, setting
                // FEBRUARY gives February 28 or 29, where Java's lenient calendar rolls the
                // overflow into March.
                case MONTH: t = t.AddMonths(value - (t.Month - 1)); break;
                case DAY_OF_MONTH: t = t.AddDays(value - t.Day); break;
                case DAY_OF_YEAR: t = t.AddDays(value - t.DayOfYear); break;
                case DAY_OF_WEEK: t = t.AddDays(value - ((int)t.DayOfWeek + 1)); break;
                case HOUR_OF_DAY: t = t.AddHours(value - t.Hour); break;
                case HOUR: t = t.AddHours(value - t.Hour % 12); break;
                case AM_PM: t = t.AddHours(12 * (value - (t.Hour < 12 ? 0 : 1))); break;
                case MINUTE: t = t.AddMinutes(value - t.Minute); break;
                case SECOND: t = t.AddSeconds(value - t.Second); break;
                case MILLISECOND: t = t.AddMilliseconds(value - t.Millisecond); break;
                // ERA, WEEK_OF_YEAR, ZONE_OFFSET and DST_OFFSET, which Java's set accepts, also
                // end up here and throw.
                default: throw new java.lang.ArrayIndexOutOfBoundsException(field);
            }
            setLocal(t);
        }
        /// <summary>
        /// The new DateTime keeps the hour, minute and second but not the millisecond, which
        /// becomes 0. Java's set(year, month, date) leaves every time field as it was.
        /// </summary>
        public virtual void set(int year, int month, int date) { setLocal(new Sys.DateTime(year, 1, 1, local().Hour, local().Minute, local().Second).AddMonths(month).AddDays(date - 1)); }
        public virtual void set(int year, int month, int date, int hour, int minute) { set(year, month, date, hour, minute, 0); }
        public virtual void set(int year, int month, int date, int hour, int minute, int second) { setLocal(new Sys.DateTime(year, 1, 1).AddMonths(month).AddDays(date - 1).AddHours(hour).AddMinutes(minute).AddSeconds(second).AddMilliseconds(local().Millisecond)); }
        public virtual void add(int field, int amount)
        {
            var t = local();
            switch (field)
            {
                case YEAR: t = t.AddYears(amount); break; case MONTH: t = t.AddMonths(amount); break;
                case DAY_OF_MONTH: case DAY_OF_YEAR: case DAY_OF_WEEK: t = t.AddDays(amount); break;
                case WEEK_OF_YEAR: t = t.AddDays(7 * amount); break;
                case HOUR: case HOUR_OF_DAY: time += amount * 3600000L; return;
                case MINUTE: time += amount * 60000L; return; case SECOND: time += amount * 1000L; return; case MILLISECOND: time += amount; return;
                // AM_PM reaches this throw too, where Java's GregorianCalendar.add moves the time
                // by 12 hours per step.
                default: throw new java.lang.IllegalArgumentException();
            }
            setLocal(t);
        }
        public virtual void clear() { setLocal(new Sys.DateTime(1970, 1, 1)); }
        public virtual bool before(object o) => o is Calendar c && time < c.time;
        public virtual bool after(object o) => o is Calendar c && time > c.time;
        public override bool Equals(object o) => o is Calendar c && c.time == time && c.zone.getID() == zone.getID();
        public override int GetHashCode() => (int)time ^ (int)(time >> 32);
    }

    public class GregorianCalendar : Calendar
    {
        public GregorianCalendar() : this(TimeZone.getDefault()) { }
        public GregorianCalendar(TimeZone z) { zone = z; time = java.lang.System.currentTimeMillis(); }
        /// <summary>
        /// The locale is ignored, so the first day of the week and similar settings do not follow
        /// it as they do in Java.
        /// </summary>
        public GregorianCalendar(Locale l) : this() { }
        public GregorianCalendar(int year, int month, int date) : this(year, month, date, 0, 0, 0) { }
        public GregorianCalendar(int year, int month, int date, int hour, int minute) : this(year, month, date, hour, minute, 0) { }
        public GregorianCalendar(int year, int month, int date, int hour, int minute, int second) : this() { set(year, month, date, hour, minute, second); set(MILLISECOND, 0); }
        public new virtual object MemberwiseClone() => base.MemberwiseClone();
    }

    public class Random
    {
        readonly Sys.Random r;
        /// <summary>
        /// Both constructors wrap System.Random, so a seed does not give Java's sequence of
        /// numbers. The 64-bit seed is folded into 32 bits before use.
        /// </summary>
        public Random() { r = new Sys.Random(); } public Random(long seed) { r = new Sys.Random((int)(seed ^ (seed >> 32))); }
        internal Random(Sys.Random r) { this.r = r; }
        /// <summary>
        /// The upper bound of Next is exclusive, so int.MaxValue never comes out, unlike Java's
        /// nextInt.
        /// </summary>
        public virtual int nextInt() => r.Next(int.MinValue, int.MaxValue);
        public virtual int nextInt(int n) => n <= 0 ? throw new java.lang.IllegalArgumentException("n must be positive") : r.Next(n);
        public virtual long nextLong() => ((long)nextInt() << 32) + nextInt();
    }

    public class BitSet
    {
        readonly Gen.List<bool> bits = new Gen.List<bool>();
        /// <summary>
        /// The size argument is only checked, not used to reserve bits, so size() stays 0 until a
        /// bit is set. Java's new BitSet(100).size() gives 128.
        /// </summary>
        public BitSet() { } public BitSet(int n) { if (n < 0) throw new java.lang.NegativeArraySizeException(); }
        public virtual bool get(int i) => i < 0 ? throw new java.lang.IndexOutOfBoundsException() : i < bits.Count && bits[i];
        public virtual void set(int i) { if (i < 0) throw new java.lang.IndexOutOfBoundsException(); while (bits.Count <= i) bits.Add(false); bits[i] = true; }
        public virtual void clear(int i) { if (i < 0) throw new java.lang.IndexOutOfBoundsException(); if (i < bits.Count) bits[i] = false; }
        public virtual int length() { int i = bits.Count; while (i > 0 && !bits[i - 1]) i--; return i; }
        public virtual int size() => (bits.Count + 63) / 64 * 64;
    }

    [Sys.Serializable] public class MissingResourceException : java.lang.RuntimeException
    {
        readonly string key;
        /// <summary>
        /// The class name is dropped and only the key is stored, unlike Java, which keeps both for
        /// getClassName and getKey.
        /// </summary>
        public MissingResourceException(string m, string className, string key) : base(m) { this.key = key; }
    }

    public abstract class ResourceBundle
    {
        protected ResourceBundle parent;
        protected abstract object handleGetObject(string key);
        public abstract Enumeration getKeys();
        public object getObject(string key)
        {
            if (key == null) throw new java.lang.NullPointerException();
            for (var b = this; b != null; b = b.parent) { object o = b.handleGetObject(key); if (o != null) return o; }
            throw new MissingResourceException("Can't find resource for bundle " + GetType().FullName + ", key " + key, GetType().FullName, key);
        }
        public string getString(string key) => (string)getObject(key);
        protected virtual void setParent(ResourceBundle p) { parent = p; }
    }

    public class PropertyResourceBundle : ResourceBundle
    {
        readonly Properties p = new Properties();
        public PropertyResourceBundle(java.io.InputStream s) { p.load(s); }
        protected override object handleGetObject(string key) => p.get(key);
        public override Enumeration getKeys() => p.keys();
    }
}
