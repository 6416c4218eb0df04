/*
 * Declares a static splitter with a group size limit of 240 and two private helper types.
 * GroupContext bundles an ItemCollector with lists of calendar items, names and name groups, and
 * CalendarGroup pairs a group name with its items.
 */
using System.Collections.Generic;

public static class CalendarSplitter
{
    private const int GroupLimit = 240;

    private sealed class GroupContext
    {
        private ItemCollector _context;
        private readonly List<CalendarItem> _events = new List<CalendarItem>();
        private readonly List<string> _names = new List<string>();
        private readonly List<List<string>> _nameGroups = new List<List<string>>();

        public ItemCollector Context { get { return _context; } set { _context = value; } }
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
}
