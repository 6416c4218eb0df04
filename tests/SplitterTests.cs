using System;
using System.IO;
using System.Linq;
using Xunit;

public class SplitterTests
{
    private static SplitJob Split(string path, SplitMode mode, int itemCount = 0, DateTime? from = null, DateTime? to = null)
    {
        var job = new SplitJob { InputPath = path, OutputFolder = Path.GetDirectoryName(path) + "/out", Mode = mode, ItemCount = itemCount, FromDate = from, ToDate = to, IncludeHeader = true };
        CalendarSplitter.Split(job, null, null);
        return job;
    }

    [Theory]
    [InlineData(SplitMode.OneFilePerCalendarItem, "A B C D")]
    [InlineData(SplitMode.FixedItemCount, "1 2")]
    [InlineData(SplitMode.ByMonth, "2025-12 Undated 2026-01")]
    [InlineData(SplitMode.ByYear, "2025 Undated 2026")]
    public void GroupsByMode(SplitMode mode, string groups)
    {
        string path = Helpers.Ics("cal.ics", Helpers.Event("A", "20251231"), Helpers.Event("B", null), Helpers.Event("C", "20260101"), Helpers.Event("D", "20260131"));
        SplitJob job = Split(path, mode, 3);
        Assert.Equal(groups, string.Join(" ", job.Items.Select(p => p.GroupName)));
    }

    [Fact]
    public void DateRangeIsInclusiveAndLeavesOutUndatedItems()
    {
        string path = Helpers.Ics("cal.ics", Helpers.Event("A", "20260101T230000"), Helpers.Event("B", null), Helpers.Event("C", "20260201"), Helpers.Event("D", "20260202"));
        SplitJob job = Split(path, SplitMode.OneFilePerCalendarItem, 0, new DateTime(2026, 1, 1, 12, 0, 0), new DateTime(2026, 2, 1));
        Assert.Equal("A C", string.Join(" ", job.Items.Select(p => p.GroupName)));
        Assert.Equal("1 undated item(s) left out by the date range.", job.Warnings.Single());
    }
}
