using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

internal static class Helpers
{
    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
    }

    public static string Event(string summary, string start)
    {
        return "BEGIN:VEVENT\r\nSUMMARY:" + summary + (start == null ? "" : "\r\nDTSTART:" + start) + "\r\nEND:VEVENT\r\n";
    }

    public static string Ics(string name, params string[] items)
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, "BEGIN:VCALENDAR\r\nVERSION:2.0\r\n" + string.Concat(items) + "END:VCALENDAR\r\n");
        return path;
    }

    public static void WaitWhile(Func<bool> busy)
    {
        for (DateTime end = DateTime.Now.AddSeconds(20); busy() && DateTime.Now < end; ) Application.DoEvents();
    }

    public static void CloseMessageBoxAndClick(Button button)
    {
        var timer = new Timer { Interval = 100, Enabled = true };
        timer.Tick += (sender, e) =>
        {
            timer.Dispose();
            Application.OpenForms[Application.OpenForms.Count - 1].Close();
        };
        button.PerformClick();
    }
}
