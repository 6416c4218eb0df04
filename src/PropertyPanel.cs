/*
 * Declares a user control with eleven string properties grouped under one designer category. Its
 * caption, subtitle, value and note labels sit inside a content panel.
 */
using System.ComponentModel;
using System.Windows.Forms;

public class PropertyPanel : UserControl
{
    private string _caption;
    private string _subtitle;
    private string _prefix;
    private string _suffix;
    private string _header;
    private string _footer;
    private string _tooltip;
    private string _format;
    private string _unit;
    private string _note;
    private string _hint;
    /// <summary>
    /// Static, so a single reference is shared by every PropertyPanel rather than held per control.
    /// </summary>
    private static PropertyPanel _instance;

    /// <summary>
    /// The Category attribute groups these properties under a custom heading in the designer's
    /// property grid; each is an auto-property that stores its value on its own, apart from the
    /// private string fields above.
    /// </summary>
    [Category("Custom Props")]
    public string Caption { get; set; }

    [Category("Custom Props")]
    public string Subtitle { get; set; }

    [Category("Custom Props")]
    public string Prefix { get; set; }

    [Category("Custom Props")]
    public string Suffix { get; set; }

    [Category("Custom Props")]
    public string Header { get; set; }

    [Category("Custom Props")]
    public string Footer { get; set; }

    [Category("Custom Props")]
    public string Tooltip { get; set; }

    [Category("Custom Props")]
    public string Format { get; set; }

    [Category("Custom Props")]
    public string Unit { get; set; }

    [Category("Custom Props")]
    public string Note { get; set; }

    [Category("Custom Props")]
    public string Hint { get; set; }

    private System.ComponentModel.IContainer components;
    private Label captionLabel;
    private Panel contentPanel;
    private Label subtitleLabel;
    private Label valueLabel;
    private Label noteLabel;
}
