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
}
