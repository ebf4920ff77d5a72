/*
 * Handles sequence expressions made of inclusive integer ranges written start-end and joined by
 * semicolons, such as 1-5;10-12. Validation parses the text itself and rejects reversed or
 * overlapping ranges. Extraction, counting and rebuilding go through a dictionary keyed by range
 * start, and GenerateExpression turns that dictionary back into text. Parse failures are logged
 * under a shared context name before false is returned or an ApplicationException is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JalvoVan.Std.Sequence.Service.Common.Interfaces;
using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.Sequence.ProtocolServices
{
    public class SimpleRangeProtocolServices : IProtocolServices
    {
        #region IProtocolServices Members
        /// <summary>
        /// Returns false, rather than throwing, for any segment that is not exactly two integers
        /// joined by one dash, for a start above its end, and for overlapping ranges; a negative
        /// number adds a dash, so it fails the two-part test.
        /// </summary>
        public bool IsValid(string expression)
        {
            List<KeyValuePair<int, int>> ranges = new List<KeyValuePair<int, int>>();
            try
            {
                string[] sequences = expression.Split(';');
                foreach (string sequence in sequences)
                {
                    string[] rangeOfValues = sequence.Split('-');
                    if (rangeOfValues.Length == 2)
                    {
                        int startValue = Convert.ToInt32(rangeOfValues[0]);
                        int endValue = Convert.ToInt32(rangeOfValues[1]);
                        if (startValue > endValue)
                        {
                            return false;
                        }
                        ranges.Add(new KeyValuePair<int, int>(startValue, endValue));
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogTypes.Error, "Expression error on validation: \"{0}\", Exception: {1}", new Context("SequenceService"), expression, ex.Message);
                return false;
            }
            // Every ordered pair is checked, so a range lying wholly inside another is caught when
            // the outer one is i; 1-10;3-4 fails because 3 lies in 1-10, and 1-5;5-8 fails because
            // the ranges share the value 5.
            for (int i = 0; i < ranges.Count; i++)
            {
                for (int j = 0; j < ranges.Count; j++)
                {
                    if (i != j)
                    {
                        if (IsInRange(ranges[i].Key, ranges[i].Value, ranges[j].Key) ||
                            IsInRange(ranges[i].Key, ranges[i].Value, ranges[j].Value))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Walks each range value by value until quantity values are collected; for 1-5;10-12 and
        /// quantity 3 it yields 1, 2, 3, the extracted expression 1-3, and a remainder holding 4-5
        /// and 10-12. A quantity of zero or less never equals the count, so everything is extracted
        /// and the remainder is empty.
        /// </summary>
        public void ExtractValues(string expression, int quantity, out List<string> extractedAsValues, out string extractedAsExpression, out string remainingExpression)
        {
            Dictionary<int, int> ranges = GetExpressionAsRanges(expression);
            List<string> retValues = new List<string>();
            Dictionary<int, int> extractedRanges = new Dictionary<int, int>();
            bool done = true;
            foreach (KeyValuePair<int, int> range in ranges)
            {
                int i = range.Key;
                for (; i <= range.Value ; i++)
                {
                    retValues.Add(i.ToString());
                    if (retValues.Count == quantity)
                    {
                        // The partly used range is replaced by its unused tail under a new start
                        // key; both loops exit right after, so the dictionary changed during
                        // enumeration is never enumerated further.
                        ranges.Remove(range.Key);
                        if (i != range.Value)
                        {
                            ranges.Add(i + 1, range.Value);
                        }
                        done = false;
                        break;
                    }
                }
                if (!done)
                {
                    extractedRanges.Add(range.Key, i);
                    break;
                }
                extractedRanges.Add(range.Key, range.Value);
            }
            // Removes the fully consumed ranges; the tail added above starts at i + 1, not at the
            // original key, so it survives, and removing the partial key again does nothing.
            foreach (KeyValuePair<int, int> range in extractedRanges)
            {
                ranges.Remove(range.Key);
            }

            extractedAsValues = retValues;
            extractedAsExpression = GenerateExpression(extractedRanges);
            remainingExpression = GenerateExpression(ranges);
        }

        /// <summary>
        /// Sums the inclusive length of each range, so 1-5;10-12 gives 5 + 3 = 8; malformed text
        /// throws from parsing.
        /// </summary>
        public int GetCurrentQuantity(string expression)
        {
            Dictionary<int, int> ranges = GetExpressionAsRanges(expression);
            int count = 0;
            foreach (KeyValuePair<int, int> range in ranges)
            {
                count += (range.Value - range.Key + 1);
            }
            return count;
        }

        /// <summary>
        /// Each expression is validated separately, then the two are joined with a semicolon;
        /// invalid input is logged as a warning and thrown.
        /// </summary>
        public string MergeExpressions(string expression1, string expression2)
        {
            if (IsValid(expression1) && IsValid(expression2))
            {
                return expression1 + ";" + expression2;
            }
            Logger.Log(LogTypes.Warning, "Invalid expressions for merge: \"{0}\", \"{1}\"", new Context("SequenceService"), expression1, expression2);
            throw new ApplicationException("Invalid expressions for merge");
        }
        #endregion

        #region Methods
        /// <summary>
        /// Writes each pair as start-end followed by a semicolon and then drops the last semicolon,
        /// so {1:3, 7:9} becomes 1-3;7-9 and an empty dictionary gives an empty string; order
        /// follows dictionary enumeration.
        /// </summary>
        private static string GenerateExpression(Dictionary<int, int> ranges)
        {
            StringBuilder retValue = new StringBuilder();
            foreach (KeyValuePair<int, int> range in ranges)
            {
                retValue.Append(range.Key + "-" + range.Value + ";");
            }
            if (retValue.Length > 0)
            {
                retValue.Length--;
            }
            return retValue.ToString();
        }

        /// <summary>
        /// Throws an ApplicationException if any segment fails to parse or a start value repeats,
        /// because the dictionary is keyed by start.
        /// </summary>
        private static Dictionary<int, int> GetExpressionAsRanges(string expression)
        {
            Dictionary<int, int> ranges = new Dictionary<int, int>();
            try
            {
                string[] sequences = expression.Split(';');
                foreach (string sequence in sequences)
                {
                    // A segment with no dash has no second element, so indexing it throws and is
                    // wrapped below; parts after a second dash are ignored, so 1-2-3 reads as 1-2.
                    string[] rangeOfValues = sequence.Split('-');
                    int startValue = Convert.ToInt32(rangeOfValues[0]);
                    int endValue = Convert.ToInt32(rangeOfValues[1]);
                    ranges.Add(startValue, endValue);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogTypes.Error, "Expression error on parsing: \"{0}\", Exception: {1}", new Context("SequenceService"), expression, ex.Message);
                throw new ApplicationException("Invalid expression", ex);
            }
            return ranges;
        }

        /// <summary>
        /// Both bounds are inclusive.
        /// </summary>
        private static bool IsInRange(int start, int end, int checkedValue)
        {
            if (start <= checkedValue && end >= checkedValue)
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
