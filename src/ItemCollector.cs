using System.Collections.Generic;
using System.IO;
using System.Text;

public sealed class ItemCollector
{
    private string _path;
    private readonly List<CalendarItem> _items = new List<CalendarItem>();
    private readonly List<string> _header = new List<string>();
    private readonly List<string> _timeZones = new List<string>();

    public string Path { get { return _path; } }
    public List<CalendarItem> Items { get { return _items; } }
    public List<string> Header { get { return _header; } }
    public List<string> TimeZones { get { return _timeZones; } }

    public static ItemCollector Read(string path, int bufferSize = 4096)
    {
        var collector = new ItemCollector { _path = path };
        var lines = new List<List<string>>();
        using (var reader = new StreamReader(path, Encoding.UTF8, true, bufferSize))
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (lines.Count > 0 && (line.StartsWith(" ") || line.StartsWith("\t"))) lines[lines.Count - 1].Add(line);
                else if (line.Length > 0) lines.Add(new List<string> { line });
            }
        }
        bool inCalendar = false, seen = false;
        CalendarItem item = null;
        List<string> zone = null;
        int depth = 0;
        foreach (List<string> raw in lines)
        {
            var unfolded = new StringBuilder(raw[0]);
            for (int i = 1; i < raw.Count; i++) unfolded.Append(raw[i], 1, raw[i].Length - 1);
            string text = unfolded.ToString(), upper = text.ToUpperInvariant();
            int colon = text.IndexOf(':');
            string name = (colon < 0 ? upper : upper.Substring(0, colon)).Split(';')[0];
            string value = colon < 0 ? "" : text.Substring(colon + 1);
            if (upper == "BEGIN:VCALENDAR") { inCalendar = seen = true; continue; }
            if (!inCalendar) continue;
            if (item != null || zone != null)
            {
                (zone ?? item.Lines).AddRange(raw);
                if (name == "BEGIN") depth++;
                else if (name == "END" && depth-- == 0) { if (item != null) collector._items.Add(item); item = null; zone = null; depth = 0; }
                else if (depth == 0 && item != null) item.Apply(name, value);
            }
            else if (upper == "BEGIN:VEVENT" || upper == "BEGIN:VTODO" || upper == "BEGIN:VJOURNAL")
            {
                item = new CalendarItem();
                item.Lines.AddRange(raw);
            }
            else if (upper == "BEGIN:VTIMEZONE") (zone = collector._timeZones).AddRange(raw);
            else if (upper == "END:VCALENDAR") inCalendar = false;
            else collector._header.AddRange(raw);
        }
        if (!seen) throw new InvalidDataException(System.IO.Path.GetFileName(path) + " is no calendar.");
        return collector;
    }
}
