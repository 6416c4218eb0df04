using System.IO;
using System.Windows.Forms;
using Xunit;

public class SplitterFormTests
{
    [Fact]
    public void SplitsChosenFilesFromTheForm()
    {
        AppInfo.OutputFolder = "";
        string path = Helpers.Ics("cal.ics", Helpers.Event("A", "20250101"), Helpers.Event("B", "20260101"));
        using (var form = new SplitterForm())
        {
            form.Show();
            var split = Helpers.Field<Button>(form, "splitButton");
            split.PerformClick();
            Assert.Equal("Choose an .ics file to split first.", Helpers.Field<Label>(form, "statusLabel").Text);
            form.SetFiles(new[] { path });
            Assert.Equal("cal.ics (2 items)", Helpers.Field<TreeView>(form, "filesTreeView").Nodes[0].Text);
            Helpers.Field<ComboBox>(form, "modeComboBox").SelectedIndex = (int)SplitMode.ByYear;
            split.PerformClick();
            Helpers.WaitWhile(() => Helpers.Field<bool>(form, "_isRunning"));
            Assert.Equal("2 file(s) written.", Helpers.Field<Label>(form, "resultLabel").Text);
            Assert.Equal("BEGIN:VCALENDAR\r\nVERSION:2.0\r\n" + Helpers.Event("B", "20260101") + "END:VCALENDAR\r\n", File.ReadAllText(Path.GetDirectoryName(path) + "/cal_2026.ics"));
        }
    }
}
