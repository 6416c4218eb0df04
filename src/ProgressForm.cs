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
}
