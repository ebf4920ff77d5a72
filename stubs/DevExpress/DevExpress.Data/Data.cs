// Replacement for the commercial DevExpress.Data assembly: value comparison and the format-condition
// test that tree list style conditions use (written from the callers in parts 104 and 122).
using System;

namespace DevExpress.Data
{
    public static class ValueComparer
    {
        /// <summary>Compares two cell values; nulls sort first, values of other types are converted to the first's type.</summary>
        public static int Compare(object a, object b)
        {
            if (a == null || a is DBNull) return (b == null || b is DBNull) ? 0 : -1;
            if (b == null || b is DBNull) return 1;
            if (a is IComparable c)
            {
                try { return c.CompareTo(a.GetType() == b.GetType() ? b : Convert.ChangeType(b, a.GetType())); }
                catch (Exception) { }
            }
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }
    }
}

namespace DevExpress.XtraGrid
{
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }
}

namespace DevExpress.Data.Filtering
{
    using DevExpress.XtraGrid;

    public static class ConditionEvaluator
    {
        /// <summary>True when the value meets the condition against Value1 (and Value2 for ranges).</summary>
        public static bool Fit(FormatConditionEnum condition, object value, object value1, object value2)
        {
            switch (condition)
            {
                case FormatConditionEnum.Equal: return ValueComparer.Compare(value, value1) == 0;
                case FormatConditionEnum.NotEqual: return ValueComparer.Compare(value, value1) != 0;
                case FormatConditionEnum.Less: return ValueComparer.Compare(value, value1) < 0;
                case FormatConditionEnum.Greater: return ValueComparer.Compare(value, value1) > 0;
                case FormatConditionEnum.LessOrEqual: return ValueComparer.Compare(value, value1) <= 0;
                case FormatConditionEnum.GreaterOrEqual: return ValueComparer.Compare(value, value1) >= 0;
                case FormatConditionEnum.Between: return ValueComparer.Compare(value, value1) >= 0 && ValueComparer.Compare(value, value2) <= 0;
                case FormatConditionEnum.NotBetween: return ValueComparer.Compare(value, value1) < 0 || ValueComparer.Compare(value, value2) > 0;
                default: return false;
            }
        }
    }
}
