/*
 * Builds a collection from four options, two of which share value "W". The later "W" replaces the
 * earlier one and takes its index 5, so enumeration by index gives O (2), R (3), W (5), with three
 * entries. A null display text is refused when the option is constructed.
 */
using System;
using System.Linq;
using JalvoVan.Std.VC.Data;
using Xunit;

namespace Enterprise.Tests.Part036
{
    public class LifecycleLookupOptionTests
    {
        [Fact]
        public void OptionsComeInIndexOrderAndAReplacedOptionLeavesItsOldPlace()
        {
            LifecycleLookupOptionCollection options = new LifecycleLookupOptionCollection();
            options.Add(new LifecycleLookupOption(3, "R", "Released"));
            options.Add(new LifecycleLookupOption(1, "W", "In Work"));
            options.Add(new LifecycleLookupOption(2, "O", "Obsolete"));
            options.Add(new LifecycleLookupOption(5, "W", "Work"));

            Assert.Equal(new[] { "O", "R", "W" }, options.Select(o => o.Value).ToArray());
            Assert.Equal(3, options.Count);
            Assert.Throws<ArgumentNullException>(() => new LifecycleLookupOption(1, "X", null));
        }
    }
}
