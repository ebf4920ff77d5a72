/*
 * Ranges are inclusive "from-to" pairs joined by ";". Descending, touching (a shared 10),
 * contained, empty or non-numeric ranges are invalid. Extracting 5 values from "1-3;7-9" takes 1,
 * 2, 3, 7 and 8, leaving "9-9"; the quantity of the full expression is 3 + 3 = 6. Merge joins two
 * valid expressions with ";" and throws ApplicationException on an invalid one.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Sequence.ProtocolServices;
using Xunit;

namespace Enterprise.Tests.Part047
{
    public class SimpleRangeTests
    {
        private readonly SimpleRangeProtocolServices ranges = new SimpleRangeProtocolServices();

        [Theory]
        [InlineData("1-10;20-30", true)]
        [InlineData("10-1", false)]
        [InlineData("1-10;10-20", false)]
        [InlineData("1-10;3-4", false)]
        [InlineData("1-10;", false)]
        [InlineData("a-b", false)]
        public void ValidRangesAreWellFormedAndDoNotOverlap(string expression, bool valid)
        {
            Assert.Equal(valid, ranges.IsValid(expression));
        }

        [Fact]
        public void ExtractTakesValuesInOrderAcrossRanges()
        {
            List<string> values;
            string extracted, remaining;
            ranges.ExtractValues("1-3;7-9", 5, out values, out extracted, out remaining);

            Assert.Equal(new[] { "1", "2", "3", "7", "8" }, values);
            Assert.Equal("1-3;7-8", extracted);
            Assert.Equal("9-9", remaining);
            Assert.Equal(6, ranges.GetCurrentQuantity("1-3;7-9"));
        }

        [Fact]
        public void BadExpressionIsRefusedForMerge()
        {
            Assert.Equal("1-5;8-9", ranges.MergeExpressions("1-5", "8-9"));
            Assert.Throws<ApplicationException>(() => ranges.MergeExpressions("1-5", "9-8"));
        }
    }
}
