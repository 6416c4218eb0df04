/*
 * Declares a progress window with a message label and a publicly exposed progress bar.
 */
using System.Windows.Forms;

public class ProgressForm : Form
{
    public ProgressBar ProgressMeter;

    private System.ComponentModel.IContainer components = null;

    private Panel mainPanel;

    private Label messageLabel;

    private Panel progressPanel;

    public ProgressForm()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        Controls.AddRange(new Control[] { mainPanel = MainForm.Put(new Panel(), DockStyle.Fill, messageLabel = new Label { Dock = DockStyle.Fill }),
            progressPanel = MainForm.Put(new Panel { Height = 24 }, DockStyle.Bottom, ProgressMeter = new ProgressBar { Dock = DockStyle.Fill }) });
        ClientSize = new System.Drawing.Size(360, 80);
        StartPosition = FormStartPosition.CenterParent;
        Text = AppInfo.Name;
        ResumeLayout(false);
    }

    public void Report(string message, int percent)
    {
        messageLabel.Text = message;
        ProgressMeter.Value = percent;
    }
}
