/*
 * Declares a small dialog with a title label, one text box for a value and an OK button, arranged
 * in header, body and footer panels.
 */
using System.Windows.Forms;

public class OptionsForm : Form
{
    private System.ComponentModel.IContainer components;
    private Panel headerPanel;
    private Label titleLabel;
    private Panel bodyPanel;
    private Panel textPanel;
    private TextBox valueTextBox;
    private Panel footerPanel;
    private Panel buttonPanel;
    private Button okButton;
    private Panel spacerPanel;
}
