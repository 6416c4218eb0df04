/*
 * Declares the splitter window: a source path and selected files, a split mode chooser, a from and
 * to date range each switched on by its own check box, and an item-count spinner. A background
 * worker, progress bar and status labels report a running job. The form tracks whether a run is
 * active, when it started and how many items have been processed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

public class SplitterForm : Form
{
    private sealed class SplitRequest
    {
        private readonly string _name;
        private readonly SplitMode _mode;

        public string Name { get { return _name; } }
        public SplitMode Mode { get { return _mode; } }
    }

    public string SourcePath;

    /// <summary>
    /// Bounds and starting value for the items-per-file count; the default of 50 lies inside the 10
    /// to 5000 range.
    /// </summary>
    private const int MinItemsPerFile = 10;

    private const int DefaultItemsPerFile = 50;

    private const int MaxItemsPerFile = 5000;

    private const string AppTitle = "TalbeBex ICS Splitter Tool";

    private List<string> _selectedFiles = new List<string>();

    private ItemCollector _source = null;

    private bool _isRunning = false;

    /// <summary>
    /// Set when the form instance is constructed, and it keeps that moment until something
    /// reassigns it.
    /// </summary>
    private DateTime _startTime = DateTime.Now;

    private int _processedCount = 0;

    private System.ComponentModel.IContainer components = null;

    private Panel filesPanel;

    private TreeView filesTreeView;

    private Panel sourcePanel;

    private Button browseButton;

    private TextBox pathTextBox;

    private Button splitButton;

    private Panel headerPanel;

    private Label titleLabel;

    private Label subtitleLabel;

    private Panel progressPanel;

    private Panel progressHostPanel;

    private ProgressBar progressBar;

    private System.ComponentModel.BackgroundWorker splitWorker;

    private Panel statusPanel;

    private Label statusLabel;

    private Label countLabel;

    private Label elapsedLabel;

    private Label fileLabel;

    private Label resultLabel;

    private Panel optionsPanel;

    private Panel modePanel;

    private Panel datePanel;

    private Label modeLabel;

    private CheckBox fromDateCheckBox;

    private CheckBox toDateCheckBox;

    private Label fromDateLabel;

    private DateTimePicker fromDatePicker;

    private Label toDateLabel;

    private DateTimePicker toDatePicker;

    private ComboBox modeComboBox;

    private Label itemCountLabel;

    private NumericUpDown itemCountUpDown;

    private Label itemCountHintLabel;

    public List<string> FileNames { get; set; }
}
