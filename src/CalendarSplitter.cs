/*
 * Declares a static splitter with a group size limit of 240 and two private helper types.
 * GroupContext bundles an ItemCollector with lists of calendar items, names and name groups, and
 * CalendarGroup pairs a group name with its items.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

public static class CalendarSplitter
{
    private const int GroupLimit = 240;

    private sealed class GroupContext
    {
        private ItemCollector _collector;
        private readonly List<CalendarItem> _events = new List<CalendarItem>();
        private readonly List<string> _names = new List<string>();
        private readonly List<List<string>> _nameGroups = new List<List<string>>();

        public ItemCollector Collector { get { return _collector; } set { _collector = value; } }
        public List<CalendarItem> Events { get { return _events; } }
        public List<string> Names { get { return _names; } }
        public List<List<string>> NameGroups { get { return _nameGroups; } }
    }

    /// <summary>
    /// Unlike GroupContext's lists, the GroupEvents list is not created here, so it stays null
    /// until a caller assigns one.
    /// </summary>
    private sealed class CalendarGroup
    {
        private string _groupName;
        private List<CalendarItem> _groupEvents;

        public string GroupName { get { return _groupName; } set { _groupName = value; } }
        public List<CalendarItem> GroupEvents { get { return _groupEvents; } set { _groupEvents = value; } }
    }

    public static void Split(SplitJob job, ItemCollector collector, Action<int> progress)
    {
        var context = new GroupContext { Collector = collector ?? ItemCollector.Read(job.InputPath) };
        int undated = 0;
        bool ranged = job.FromDate.HasValue || job.ToDate.HasValue;
        foreach (CalendarItem item in context.Collector.Items)
        {
            if (item.Start == null && ranged) undated++;
            else if (item.Start == null || item.Start.Value.Date >= (job.FromDate ?? DateTime.MinValue).Date && item.Start.Value.Date <= (job.ToDate ?? DateTime.MaxValue).Date) context.Events.Add(item);
        }
        if (undated > 0) job.Warnings.Add(undated + " undated item(s) left out by the date range.");
        List<CalendarGroup> groups = Group(job, context);
        Directory.CreateDirectory(job.OutputFolder);
        string pattern = string.IsNullOrEmpty(job.FileNamePattern) ? "{0}_{1}.ics" : job.FileNamePattern;
        for (int i = 0; i < groups.Count; i++)
        {
            CalendarGroup group = groups[i];
            try
            {
                string groupName = group.GroupName.Length > GroupLimit ? group.GroupName.Substring(0, GroupLimit) : group.GroupName;
                string file = FileName(pattern, job, groupName);
                for (int n = 2; context.Names.Contains(file.ToUpperInvariant()); n++) file = FileName(pattern, job, groupName + "_" + n);
                context.Names.Add(file.ToUpperInvariant());
                string path = Path.Combine(job.OutputFolder, file);
                var text = new StringBuilder("BEGIN:VCALENDAR\r\n");
                foreach (string line in job.IncludeHeader ? context.Collector.Header : new List<string> { "VERSION:2.0", "PRODID:-//TalbeBex//ICS Splitter Tool//EN" }) text.Append(line + "\r\n");
                foreach (string line in context.Collector.TimeZones) text.Append(line + "\r\n");
                foreach (CalendarItem item in group.GroupEvents) foreach (string line in item.Lines) text.Append(line + "\r\n");
                File.WriteAllText(path, text.Append("END:VCALENDAR\r\n").ToString(), new UTF8Encoding(false));
                job.Items.Add(new SplitPart { Path = path, GroupName = group.GroupName, ItemCount = group.GroupEvents.Count });
            }
            catch (Exception ex)
            {
                job.Warnings.Add(group.GroupName + ": " + ex.Message);
            }
            if (progress != null) progress((i + 1) * 100 / groups.Count);
        }
    }

    private static string FileName(string pattern, SplitJob job, string groupName)
    {
        var name = new StringBuilder(string.Format(pattern, Path.GetFileNameWithoutExtension(job.InputPath), groupName));
        for (int i = 0; i < name.Length; i++) if (name[i] < ' ' || "<>:\"/\\|?*".IndexOf(name[i]) >= 0) name[i] = '_';
        return name.ToString();
    }

    private static List<CalendarGroup> Group(SplitJob job, GroupContext context)
    {
        var groups = new List<CalendarGroup>();
        var byName = new Dictionary<string, CalendarGroup>();
        for (int i = 0; i < context.Events.Count; i++)
        {
            CalendarItem item = context.Events[i];
            string name = job.Mode == SplitMode.OneFilePerCalendarItem ? null
                : job.Mode == SplitMode.FixedItemCount ? (i / Math.Max(1, job.ItemCount) + 1).ToString()
                : item.Start == null ? "Undated"
                : item.Start.Value.ToString(job.Mode == SplitMode.ByMonth ? "yyyy-MM" : "yyyy", CultureInfo.InvariantCulture);
            CalendarGroup group;
            if (name == null || !byName.TryGetValue(name, out group))
            {
                group = new CalendarGroup { GroupName = name ?? item.Summary ?? "", GroupEvents = new List<CalendarItem>() };
                groups.Add(group);
                if (name != null) byName[name] = group;
            }
            group.GroupEvents.Add(item);
        }
        return groups;
    }
}
