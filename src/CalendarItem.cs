using System;
using System.Collections.Generic;
using System.Globalization;

public sealed class CalendarItem
{
    private string _summary;
    private DateTime? _start;
    private DateTime? _end;
    private string _location;
    private readonly List<string> _lines = new List<string>();

    public string Summary { get { return _summary; } set { _summary = value; } }
    public DateTime? Start { get { return _start; } set { _start = value; } }
    public DateTime? End { get { return _end; } set { _end = value; } }
    public string Location { get { return _location; } set { _location = value; } }
    public List<string> Lines { get { return _lines; } }

    internal void Apply(string name, string value)
    {
        switch (name)
        {
            case "SUMMARY": _summary = Unescape(value); break;
            case "LOCATION": _location = Unescape(value); break;
            case "DTSTART": _start = ParseDate(value); break;
            case "DTEND": _end = ParseDate(value); break;
        }
    }

    internal static DateTime? ParseDate(string value)
    {
        DateTime date;
        if (!DateTime.TryParseExact(value.TrimEnd('Z'), new[] { "yyyyMMdd", "yyyyMMdd'T'HHmmss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return null;
        return value.EndsWith("Z") ? DateTime.SpecifyKind(date, DateTimeKind.Utc) : date;
    }

    private static string Unescape(string value)
    {
        return value.Replace("\\n", "\n").Replace("\\N", "\n").Replace("\\,", ",").Replace("\\;", ";").Replace("\\\\", "\\");
    }
}
