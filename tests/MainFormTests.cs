using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class MainFormTests
{
    private static MainForm Open(params string[] files)
    {
        var form = new MainForm();
        form.Show();
        form.Open(files);
        Helpers.WaitWhile(() => Helpers.Field<BackgroundWorker>(form, "loadWorker").IsBusy);
        return form;
    }

    [Fact]
    public void OpensFilesListsItemsByDateAndPreviews()
    {
        string a = Helpers.Ics("a.ics", Helpers.Event("Dentist <9>", "20260105T090000"), Helpers.Event("Undated", null));
        string b = Helpers.Ics("b.ics", Helpers.Event("Trip", "20260220"));
        string notes = Helpers.Ics("notes.ics").Replace("notes", "none");
        File.WriteAllText(notes, "hello");
        using (MainForm form = Open(a, notes, b))
        {
            Assert.Equal("a.ics (2 items)|b.ics (1 items)", string.Join("|", Helpers.Field<TreeView>(form, "filesTreeView").Nodes.Cast<TreeNode>().Select(n => n.Text)));
            Assert.Contains("none.ics is no calendar", form.StatusLabel.Text);
            Assert.Equal("3", form.CountLabel.Text);
            var items = Helpers.Field<TreeView>(form, "itemsTreeView");
            Helpers.Field<TabControl>(form, "mainTabControl").SelectedIndex = 1;
            Assert.Equal("2026 Undated", string.Join(" ", items.Nodes.Cast<TreeNode>().Select(n => n.Text)));
            items.SelectedNode = items.Nodes[0].Nodes[0].Nodes[0];
            Assert.StartsWith("1 item(s) in 2026", form.SummaryLabel.Text);
            items.SelectedNode = items.SelectedNode.Nodes[0];
            Assert.Equal("Dentist <9>", Helpers.Field<Label>(form, "detailsLabel1").Text);
        }
    }

    [Fact]
    public void ReloadsAChangedFileAndDropsADeletedOne()
    {
        string a = Helpers.Ics("a.ics", Helpers.Event("One", "20260105"));
        using (MainForm form = Open(a))
        {
            File.WriteAllText(a, File.ReadAllText(a).Replace("END:VC", Helpers.Event("Two", null) + "END:VC"));
            Helpers.WaitWhile(() => form.CountLabel.Text != "2");
            Assert.Equal("2", form.CountLabel.Text);
            File.Delete(a);
            Helpers.WaitWhile(() => form.CountLabel.Text != "0");
            Assert.Empty(Helpers.Field<TreeView>(form, "itemsTreeView").Nodes);
        }
    }
}
