/*
 * Traces how UpdateReport merges items. A new item for the same setting and object replaces the
 * old one, so the count stays 2 and the message becomes "again". Updated is true while a true item
 * is present, false once that item is replaced by a false one, and false after Clear.
 */
using JalvoVan.Std.VC.Common;
using Xunit;

namespace Enterprise.Tests.Part046
{
    public class UpdateReportTests
    {
        [Fact]
        public void ANewerItemForTheSameSettingAndObjectReplacesTheOlder()
        {
            UpdateReport report = new UpdateReport();
            report.Add(new UpdateReportItem("", ErrorLevelEnum.Information, 0, new ObjectIdentifier(20, 5), "Comment", true));
            report.Add(new UpdateReportItem("", ErrorLevelEnum.Information, 0, new ObjectIdentifier(20, 6), "Comment", false));
            Assert.True(report.Updated);

            report.Add(new UpdateReportItem("again", ErrorLevelEnum.Warning, 1, new ObjectIdentifier(20, 5), "Comment", false));
            Assert.Equal(2, report.Count);
            Assert.False(report.Updated);
            Assert.Equal("again", report.Find(i => i.RelatedObjectIdentifier.ObjectId == 5).Message);

            // An item with a null identifier is accepted.
            report.Add(new UpdateReportItem("", ErrorLevelEnum.Information, 0, null, "Comment", true));
            report.Clear();
            Assert.False(report.Updated);
        }
    }
}
