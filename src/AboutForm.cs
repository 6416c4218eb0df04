/// <summary>
/// Declares the about window's controls: a header panel with a logo picture, a main panel holding
/// sixteen numbered information labels, and a footer panel with its own label. The class holds no
/// data of its own beyond these control references and the components container, so whatever the
/// window shows is carried by the labels themselves.
/// </summary>
public class AboutForm : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel mainPanel;
    private System.Windows.Forms.Label infoLabel1;
    private System.Windows.Forms.Label infoLabel2;
    private System.Windows.Forms.Label infoLabel3;
    private System.Windows.Forms.Label infoLabel4;
    private System.Windows.Forms.Label infoLabel5;
    private System.Windows.Forms.Label infoLabel6;
    private System.Windows.Forms.Label infoLabel7;
    private System.Windows.Forms.Label infoLabel8;
    private System.Windows.Forms.Label infoLabel9;
    private System.Windows.Forms.Label infoLabel10;
    private System.Windows.Forms.Label infoLabel11;
    private System.Windows.Forms.Label infoLabel12;
    private System.Windows.Forms.Label infoLabel13;
    private System.Windows.Forms.Label infoLabel14;
    private System.Windows.Forms.Label infoLabel15;
    private System.Windows.Forms.Label infoLabel16;
    private System.Windows.Forms.Panel headerPanel;
    private System.Windows.Forms.Panel footerPanel;
    private System.Windows.Forms.Label footerLabel;
    private System.Windows.Forms.PictureBox logoPictureBox;
}
