/*
 * Declares the licence activation dialog's state: a list of keys and a single key, a product name
 * and version shared by every instance through static fields, an activated flag that starts false
 * and a message string. Its controls let the user enter a key, choose online or offline activation
 * and copy request text.
 */
using System.Collections.Generic;
using System.Windows.Forms;

public class ActivationForm : Form
{
    public List<string> LicenseKeys;

    public string LicenseKey;

    public static string ProductName;

    public static string ProductVersion;

    private bool _activated = false;

    private string _message;

    private System.ComponentModel.IContainer components = null;

    private Button activateButton;

    private Panel headerPanel;

    private Panel bodyPanel;

    private Panel keyPanel;

    private TextBox keyTextBox;

    private RadioButton onlineRadioButton;

    private Button closeButton;

    private Label titleLabel;

    private Panel optionsPanel;

    private Panel footerPanel;

    private Panel offlinePanel;

    private RadioButton offlineRadioButton;

    private Button copyButton;

    private TextBox requestTextBox;

    public ActivationForm()
    {
        LicenseKeys = new List<string>();
        InitializeComponent();
        titleLabel.Text = ProductName + " " + ProductVersion;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        Controls.AddRange(new Control[] {
            bodyPanel = MainForm.Put(new Panel(), DockStyle.Fill, offlinePanel = MainForm.Put(new Panel { Visible = false }, DockStyle.Fill,
                    requestTextBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true }, copyButton = new Button { Dock = DockStyle.Bottom, Text = "Copy" }),
                keyPanel = MainForm.Put(new Panel { Height = 30 }, DockStyle.Top, keyTextBox = new TextBox { Dock = DockStyle.Fill }),
                optionsPanel = MainForm.Put(new Panel { Height = 30 }, DockStyle.Top, onlineRadioButton = new RadioButton { Text = "Online", Checked = true, Left = 8 },
                    offlineRadioButton = new RadioButton { Text = "Offline", Left = 120 })),
            footerPanel = MainForm.Put(new Panel { Height = 34 }, DockStyle.Bottom, activateButton = new Button { Dock = DockStyle.Right, Text = "Activate" }, closeButton = new Button { Dock = DockStyle.Right, Text = "Close" }),
            headerPanel = MainForm.Put(new Panel { Height = 40 }, DockStyle.Top, titleLabel = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft }) });
        offlineRadioButton.CheckedChanged += (sender, e) => offlinePanel.Visible = offlineRadioButton.Checked;
        activateButton.Click += activateButton_Click;
        copyButton.Click += (sender, e) => Clipboard.SetText(requestTextBox.Text);
        closeButton.Click += (sender, e) => { DialogResult = _activated ? DialogResult.OK : DialogResult.Cancel; Close(); };
        ClientSize = new System.Drawing.Size(420, 260);
        Text = "Activation";
        StartPosition = FormStartPosition.CenterScreen;
        ResumeLayout(false);
    }

    private void activateButton_Click(object sender, System.EventArgs e)
    {
        LicenseKey = keyTextBox.Text.Trim();
        if (LicenseKey.Length == 0)
        {
            _message = "Enter a licence key first.";
        }
        else if (offlineRadioButton.Checked)
        {
            requestTextBox.Text = LicenseHolder.Licensing.GetOfflineRequest(LicenseKey);
            _message = "Send the request text to activate offline.";
        }
        else
        {
            LicenseKeys.Add(LicenseKey);
            _activated = LicenseHolder.Licensing.Activate(LicenseKey, out _message);
            LicenseState.IsLicensed = _activated;
        }
        MessageBox.Show(this, _message, ProductName);
    }
}
