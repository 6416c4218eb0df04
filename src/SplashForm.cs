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
}
