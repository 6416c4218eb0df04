using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

internal static class Helpers
{
    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
    }

    public static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static string Event(string summary, string start)
    {
        return "BEGIN:VEVENT\r\nSUMMARY:" + summary + (start == null ? "" : "\r\nDTSTART:" + start) + "\r\nEND:VEVENT\r\n";
    }

    public static string Ics(string dir, string name, params string[] items)
    {
        string path = Path.Combine(dir, name);
        File.WriteAllText(path, "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nPRODID:-//Test//EN\r\n" + string.Concat(items) + "END:VCALENDAR\r\n");
        return path;
    }

    /// <summary>
    /// Closes the message boxes that the next action opens on this thread.
    /// </summary>
    public static void CloseMessageBoxes(Form owner)
    {
        var timer = new Timer { Interval = 100, Enabled = true };
        timer.Tick += (sender, e) =>
        {
            foreach (Form form in Application.OpenForms)
                if (form != owner && form.Modal) { form.Close(); timer.Dispose(); return; }
        };
    }
}
