using System;
using System.IO;
using System.Linq;
using Xunit;

public class SplitterTests
{
    private static SplitJob Split(string path, SplitMode mode, int itemCount = 0, DateTime? from = null, DateTime? to = null, bool header = true)
    {
        var job = new SplitJob { InputPath = path, OutputFolder = Path.Combine(Path.GetDirectoryName(path), "out"), Mode = mode, ItemCount = itemCount, FromDate = from, ToDate = to, IncludeHeader = header };
        CalendarSplitter.Split(job, null, null);
        return job;
    }

    [Fact]
    public void SplitsByMonthWithHeaderAndTimeZones()
    {
        string path = Helpers.Ics(Helpers.TempDir(), "cal.ics",
            "X-WR-CALNAME:Work\r\nBEGIN:VTIMEZONE\r\nTZID:Europe/Berlin\r\nEND:VTIMEZONE\r\n",
            Helpers.Event("One", "20260105T090000Z"), Helpers.Event("Two", "20260220"), Helpers.Event("Three", "20260110T090000"));
        SplitJob job = Split(path, SplitMode.ByMonth);
        Assert.Equal(new[] { "2026-01:2", "2026-02:1" }, job.Items.Select(p => p.GroupName + ":" + p.ItemCount));
        string text = File.ReadAllText(Path.Combine(job.OutputFolder, "cal_2026-01.ics"));
        Assert.StartsWith("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//Test//EN\r\nX-WR-CALNAME:Work\r\nBEGIN:VTIMEZONE\r\nTZID:Europe/Berlin\r\nEND:VTIMEZONE\r\nBEGIN:VEVENT\r\nSUMMARY:One", text);
        Assert.EndsWith("SUMMARY:Three\r\nDTSTART:20260110T090000\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n", text);
        Assert.False(job.HasWarnings);
    }

    [Theory]
    [InlineData(SplitMode.OneFilePerCalendarItem, "A B C D")]
    [InlineData(SplitMode.FixedItemCount, "1 2")]
    [InlineData(SplitMode.ByMonth, "2025-12 Undated 2026-01")]
    [InlineData(SplitMode.ByYear, "2025 Undated 2026")]
    public void GroupsByMode(SplitMode mode, string groups)
    {
        string path = Helpers.Ics(Helpers.TempDir(), "cal.ics", Helpers.Event("A", "20251231"), Helpers.Event("B", null), Helpers.Event("C", "20260101"), Helpers.Event("D", "20260131"));
        SplitJob job = Split(path, mode, 3);
        Assert.Equal(groups, string.Join(" ", job.Items.Select(p => p.GroupName)));
        Assert.Equal(mode >= SplitMode.ByMonth, job.HasWarnings);
    }

    [Fact]
    public void DateRangeIsInclusiveAndLeavesOutUndatedItems()
    {
        string path = Helpers.Ics(Helpers.TempDir(), "cal.ics", Helpers.Event("A", "20260101T230000"), Helpers.Event("B", null), Helpers.Event("C", "20260201"), Helpers.Event("D", "20260202"));
        SplitJob job = Split(path, SplitMode.OneFilePerCalendarItem, 0, new DateTime(2026, 1, 1, 12, 0, 0), new DateTime(2026, 2, 1));
        Assert.Equal("A C", string.Join(" ", job.Items.Select(p => p.GroupName)));
        Assert.Equal("1 undated item(s) left out by the date range.", job.Warnings.Single());
    }

    [Fact]
    public void ClashingAndInvalidNamesStayUniqueAndLong()
    {
        string path = Helpers.Ics(Helpers.TempDir(), "cal.ics", Helpers.Event("a/b", null), Helpers.Event("A:B", null), Helpers.Event(new string('x', 300), null));
        SplitJob job = Split(path, SplitMode.OneFilePerCalendarItem);
        Assert.Equal(new[] { "cal_a_b.ics", "cal_A_B_2.ics", "cal_" + new string('x', 240) + ".ics" }, job.Items.Select(p => Path.GetFileName(p.Path)));
    }

    [Fact]
    public void FoldedLinesStayAndHeaderIsOptional()
    {
        string path = Helpers.Ics(Helpers.TempDir(), "cal.ics", "X-WR-CALNAME:Work\r\n", "BEGIN:VEVENT\r\nSUMMARY:Long\r\n  title\r\nDESCRIPTION:a\r\n\tb\r\nEND:VEVENT\r\n");
        Assert.Equal("Long title", ItemCollector.Read(path).Items.Single().Summary);
        SplitJob job = Split(path, SplitMode.OneFilePerCalendarItem, header: false);
        Assert.Equal("BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//TalbeBex//ICS Splitter Tool//EN\r\nBEGIN:VEVENT\r\nSUMMARY:Long\r\n  title\r\nDESCRIPTION:a\r\n\tb\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n", File.ReadAllText(job.Items[0].Path));
    }

    [Fact]
    public void FileThatIsNoCalendarGivesAnError()
    {
        string path = Path.Combine(Helpers.TempDir(), "notes.ics");
        File.WriteAllText(path, "hello\r\n");
        Assert.Contains("no calendar", Assert.Throws<InvalidDataException>(() => ItemCollector.Read(path)).Message);
    }
}
