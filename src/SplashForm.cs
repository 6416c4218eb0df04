/*
 * Declares a splash window showing a logo picture, with a Windows Forms timer.
 */
using System.Threading;
using System.Windows.Forms;

public class SplashForm : Form
{
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.Timer splashTimer;

    private PictureBox logoPictureBox;

    public SplashForm()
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
        components = new System.ComponentModel.Container();
        splashTimer = new System.Windows.Forms.Timer(components);
        logoPictureBox = new PictureBox();
        SuspendLayout();
        splashTimer.Interval = 1500;
        splashTimer.Enabled = true;
        splashTimer.Tick += (sender, e) => Close();
        logoPictureBox.Dock = DockStyle.Fill;
        logoPictureBox.Image = ImageResources.AppIcon;
        logoPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
        ClientSize = new System.Drawing.Size(320, 200);
        Controls.Add(logoPictureBox);
        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.CenterScreen;
        ResumeLayout(false);
    }
}
