/*
 * Declares the splitter window: a source path and selected files, a split mode chooser, a from and
 * to date range each switched on by its own check box, and an item-count spinner. A background
 * worker, progress bar and status labels report a running job. The form tracks whether a run is
 * active, when it started and how many items have been processed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

public class SplitterForm : Form
{
    private sealed class SplitRequest
    {
        private readonly string _name;
        private readonly SplitMode _mode;

        public SplitRequest(string name, SplitMode mode)
        {
            _name = name;
            _mode = mode;
        }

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

    public SplitterForm()
    {
        InitializeComponent();
        foreach (SplitMode mode in Enum.GetValues(typeof(SplitMode))) modeComboBox.Items.Add(new SplitRequest(mode.ToString(), mode));
        modeComboBox.SelectedIndex = 0;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private static Label Caption(string text)
    {
        return new Label { Text = text, Dock = DockStyle.Left, AutoSize = true };
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        splitWorker = new BackgroundWorker { WorkerReportsProgress = true };
        fromDatePicker = new DateTimePicker { Dock = DockStyle.Left, Enabled = false };
        toDatePicker = new DateTimePicker { Dock = DockStyle.Left, Enabled = false };
        Controls.AddRange(new Control[] {
            filesPanel = MainForm.Put(new Panel(), DockStyle.Fill, filesTreeView = new TreeView { Dock = DockStyle.Fill }),
            optionsPanel = MainForm.Put(new Panel { Height = 52 }, DockStyle.Top,
                datePanel = MainForm.Put(new Panel { Height = 26 }, DockStyle.Top, toDatePicker, toDateLabel = Caption("To:"), toDateCheckBox = new CheckBox { Dock = DockStyle.Left, Width = 20 },
                    fromDatePicker, fromDateLabel = Caption("From:"), fromDateCheckBox = new CheckBox { Dock = DockStyle.Left, Width = 20 }),
                modePanel = MainForm.Put(new Panel { Height = 26 }, DockStyle.Top, itemCountHintLabel = Caption(MinItemsPerFile + " to " + MaxItemsPerFile),
                    itemCountUpDown = new NumericUpDown { Dock = DockStyle.Left, Minimum = MinItemsPerFile, Maximum = MaxItemsPerFile, Value = DefaultItemsPerFile },
                    itemCountLabel = Caption("Items per file:"), modeComboBox = new ComboBox { Dock = DockStyle.Left, Width = 180, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" }, modeLabel = Caption("Mode:"))),
            sourcePanel = MainForm.Put(new Panel { Height = 26 }, DockStyle.Top, pathTextBox = new TextBox { Dock = DockStyle.Fill, ReadOnly = true }, browseButton = new Button { Text = "Browse…", Dock = DockStyle.Right },
                splitButton = new Button { Text = "Split", Dock = DockStyle.Right, Image = ImageResources.SplitIcon, ImageAlign = System.Drawing.ContentAlignment.MiddleLeft }),
            headerPanel = MainForm.Put(new Panel { Height = 24 }, DockStyle.Top, subtitleLabel = Caption("Splits .ics files."), titleLabel = Caption(AppTitle)),
            progressPanel = MainForm.Put(new Panel { Height = 20 }, DockStyle.Bottom, progressHostPanel = MainForm.Put(new Panel(), DockStyle.Fill, progressBar = new ProgressBar { Dock = DockStyle.Fill })),
            statusPanel = MainForm.Put(new Panel { Height = 116 }, DockStyle.Bottom, resultLabel = new Label { Dock = DockStyle.Fill }, fileLabel = new Label { Dock = DockStyle.Top },
                elapsedLabel = new Label { Dock = DockStyle.Top }, countLabel = new Label { Dock = DockStyle.Top }, statusLabel = new Label { Dock = DockStyle.Top }) });
        fromDateCheckBox.CheckedChanged += (sender, e) => fromDatePicker.Enabled = fromDateCheckBox.Checked;
        toDateCheckBox.CheckedChanged += (sender, e) => toDatePicker.Enabled = toDateCheckBox.Checked;
        browseButton.Click += (sender, e) => MainForm.ChooseCalendars(this, SetFiles);
        splitButton.Click += splitButton_Click;
        splitWorker.DoWork += splitWorker_DoWork;
        splitWorker.ProgressChanged += (sender, e) =>
        {
            progressBar.Value = e.ProgressPercentage;
            fileLabel.Text = "File: " + e.UserState;
            countLabel.Text = _processedCount + " file(s) split";
            elapsedLabel.Text = "Elapsed: " + (DateTime.Now - _startTime).ToString(@"hh\:mm\:ss");
        };
        splitWorker.RunWorkerCompleted += splitWorker_RunWorkerCompleted;
        ClientSize = new System.Drawing.Size(620, 400);
        Text = AppTitle;
        ResumeLayout(false);
    }

    public void SetFiles(IEnumerable<string> files)
    {
        _selectedFiles = FileNames = files.ToList();
        pathTextBox.Text = SourcePath = string.Join("; ", FileNames);
        filesTreeView.Nodes.Clear();
        foreach (string file in FileNames)
        {
            try
            {
                _source = ItemCollector.Read(file);
                filesTreeView.Nodes.Add(Path.GetFileName(file) + " (" + _source.Items.Count + " items)");
            }
            catch (Exception ex)
            {
                filesTreeView.Nodes.Add(ex.Message);
            }
        }
    }

    private void splitButton_Click(object sender, EventArgs e)
    {
        if (_isRunning) return;
        if (_selectedFiles.Count == 0)
        {
            statusLabel.Text = "Choose an .ics file to split first.";
            return;
        }
        var jobs = _selectedFiles.Select(file => new SplitJob
        {
            InputPath = file,
            OutputFolder = string.IsNullOrEmpty(AppInfo.OutputFolder) ? Path.GetDirectoryName(Path.GetFullPath(file)) : AppInfo.OutputFolder,
            FileNamePattern = "{0}_{1}.ics",
            IncludeHeader = true,
            Mode = ((SplitRequest)modeComboBox.SelectedItem).Mode,
            ItemCount = (int)itemCountUpDown.Value,
            FromDate = fromDateCheckBox.Checked ? fromDatePicker.Value.Date : (DateTime?)null,
            ToDate = toDateCheckBox.Checked ? toDatePicker.Value.Date : (DateTime?)null
        }).ToList();
        _isRunning = true;
        _processedCount = 0;
        _startTime = DateTime.Now;
        statusLabel.Text = "Splitting…";
        MainForm.KeepAwake(MainForm.EsContinuous | MainForm.EsSystemRequired);
        splitWorker.RunWorkerAsync(jobs);
    }

    private void splitWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        var jobs = (List<SplitJob>)e.Argument;
        foreach (SplitJob job in jobs)
        {
            string name = Path.GetFileName(job.InputPath);
            try
            {
                CalendarSplitter.Split(job, null, percent => splitWorker.ReportProgress((_processedCount * 100 + percent) / jobs.Count, name));
            }
            catch (Exception ex)
            {
                job.Warnings.Add(ex.Message);
            }
            _processedCount++;
        }
        e.Result = jobs;
    }

    private void splitWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        _isRunning = false;
        MainForm.KeepAwake(MainForm.EsContinuous);
        var jobs = (List<SplitJob>)e.Result;
        statusLabel.Text = "Split done.";
        resultLabel.Text = (jobs.Sum(job => job.Items.Count) + " file(s) written. " + string.Join(" ", jobs.SelectMany(job => job.Warnings))).Trim();
        if (!TopLevel && MainForm.Instance != null) MainForm.Instance.ResultLabel.Text = resultLabel.Text;
    }
}
