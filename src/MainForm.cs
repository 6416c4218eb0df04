/*
 * Declares the main window's state: Win32 execution-state flags and the SetThreadExecutionState
 * import, static references to a MainForm instance and the activation form, processed and total
 * counters, display and preview size caps, a lock object, and the loaded calendar items held both
 * as one list and keyed by string. It also declares the tab, tree, status label, browser preview
 * and background worker controls. Several labels and the browser are public fields, so other code
 * writes to them directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public class MainForm : Form
{
    /// <summary>
    /// ES_CONTINUOUS: when combined with the other flags in one SetThreadExecutionState call, the
    /// requested state stays in force until the next call that passes this flag, instead of only
    /// resetting the idle timer once.
    /// </summary>
    public const uint EsContinuous = 0x80000000u;

    /// <summary>
    /// Asks Windows not to put the system to sleep while the state is in force.
    /// </summary>
    public const uint EsSystemRequired = 0x00000001;

    /// <summary>
    /// Asks Windows to keep the display on as well.
    /// </summary>
    public const uint EsDisplayRequired = 0x00000002;

    /// <summary>
    /// Returns the previous execution state, or zero if the call fails.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState")]
    public static extern uint SetThreadExecutionState(uint esFlags);

    public string LastMessage;

    internal static ActivationForm Activation;

    internal static MainForm Instance;

    private List<string> _pendingFiles = new List<string>();

    private int _processedCount;

    private int _totalCount;

    private readonly int _bufferSize = 8192;

    private const int MaxDisplayedItems = 5000;

    private const int MaxPreviewLength = 64000;

    /// <summary>
    /// Readonly, so code that locks on it always locks the same instance.
    /// </summary>
    private readonly object _syncRoot = new object();

    private List<CalendarItem> _calendarItems = new List<CalendarItem>();

    /// <summary>
    /// Readonly, so the dictionary instance is fixed for the form's lifetime and callers update or
    /// clear its entries rather than replacing it.
    /// </summary>
    private readonly Dictionary<string, List<CalendarItem>> _itemsByFile = new Dictionary<string, List<CalendarItem>>();

    private IContainer components;

    private FileSystemWatcher fileWatcher;

    private Panel headerPanel;

    private Panel bodyPanel;

    private TabControl mainTabControl;

    private TabPage filesTabPage;

    private TabPage itemsTabPage;

    private TabPage previewTabPage;

    private TabPage splitTabPage;

    private TreeView filesTreeView;

    private Panel filesPanel;

    private Panel splitterPanel;

    private SplitterForm splitterForm;

    private FlowLayoutPanel buttonFlowPanel;

    private Panel leftPanel;

    private Panel rightPanel;

    private Panel treePanel;

    private TreeView itemsTreeView;

    public Label StatusLabel;

    public Label CountLabel;

    public Label PathLabel;

    public Label TimeLabel;

    private Panel statusPanel;

    private Panel countPanel;

    private Label countCaptionLabel;

    private Panel pathPanel;

    private Label pathCaptionLabel;

    private Panel timePanel;

    private Panel summaryPanel;

    private Label timeCaptionLabel;

    private Panel elapsedPanel;

    private Label summaryCaptionLabel;

    private Panel resultPanel;

    private Panel footerPanel;

    public Label SummaryLabel;

    private Label elapsedCaptionLabel;

    private Label resultCaptionLabel;

    public Label ElapsedLabel;

    private Panel previewPanel;

    private Panel progressPanel;

    private BackgroundWorker loadWorker;

    public Label ResultLabel;

    private BackgroundWorker splitWorker;

    private Panel detailsPanel;

    private Panel tablePanel;

    private TableLayoutPanel detailsTable;

    private Label detailsLabel1;

    private Label detailsLabel2;

    private Label detailsLabel3;

    private Panel browserPanel;

    private Panel browserHostPanel;

    public WebBrowser PreviewBrowser;

    private ProgressBar progressBar;

    private Panel progressHostPanel;

    private ProgressForm _progressForm;

    public List<string> Files { get; set; }

    /// <summary>
    /// Holds a list of items together with a year, month and day; any part left unset keeps the int
    /// default of 0.
    /// </summary>
    private sealed class DateFilter
    {
        private List<CalendarItem> _events;
        private int _year;
        private int _month;
        private int _day;

        public List<CalendarItem> Events { get { return _events; } set { _events = value; } }
        public int Year { get { return _year; } set { _year = value; } }
        public int Month { get { return _month; } set { _month = value; } }
        public int Day { get { return _day; } set { _day = value; } }
    }

    /// <summary>
    /// Describes one laid-out element by source name, width, height, offset and label; every value
    /// is a plain settable field with no checks.
    /// </summary>
    private sealed class LayoutEntry
    {
        private string _sourceName;
        private int _width;
        private int _height;
        private int _offset;
        private string _label;

        public string SourceName { get { return _sourceName; } set { _sourceName = value; } }
        public int Width { get { return _width; } set { _width = value; } }
        public int Height { get { return _height; } set { _height = value; } }
        public int Offset { get { return _offset; } set { _offset = value; } }
        public string Label { get { return _label; } set { _label = value; } }
    }

    internal static void KeepAwake(uint flags)
    {
        try
        {
            SetThreadExecutionState(flags);
        }
        catch (EntryPointNotFoundException) { }
        catch (DllNotFoundException) { }
    }

    public MainForm()
    {
        Instance = this;
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    internal static T Put<T>(T control, DockStyle dock, params Control[] children) where T : Control
    {
        control.Dock = dock;
        control.Controls.AddRange(children);
        return control;
    }

    private static Panel Row(out Panel panel, out Label caption, string text, out Label value)
    {
        return panel = Put(new Panel { Height = 18 }, DockStyle.Top, value = Put(new Label(), DockStyle.Fill), caption = Put(new Label { Text = text, Width = 70 }, DockStyle.Left));
    }

    internal static void ChooseCalendars(IWin32Window owner, Action<string[]> open)
    {
        using (var dialog = new OpenFileDialog { Filter = "iCalendar files (*.ics)|*.ics", Multiselect = true })
            if (dialog.ShowDialog(owner) == DialogResult.OK) open(dialog.FileNames);
    }

    private void InitializeComponent()
    {
        components = new Container();
        fileWatcher = new FileSystemWatcher { Filter = "*.ics", SynchronizingObject = this };
        loadWorker = new BackgroundWorker { WorkerReportsProgress = true };
        splitterForm = new SplitterForm { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill, Visible = true };
        SuspendLayout();
        headerPanel = Put(new Panel { Height = 36 }, DockStyle.Top, buttonFlowPanel = Put(new FlowLayoutPanel(), DockStyle.Fill, new Button { Text = "Open…", AutoSize = true }));
        buttonFlowPanel.Controls[0].Click += (sender, e) => ChooseCalendars(this, Open);
        filesTabPage = Put(new TabPage("Files"), DockStyle.None, filesPanel = Put(new Panel(), DockStyle.Fill, filesTreeView = new TreeView { Dock = DockStyle.Fill }));
        itemsTabPage = Put(new TabPage("Items"), DockStyle.None, treePanel = Put(new Panel(), DockStyle.Fill, itemsTreeView = new TreeView { Dock = DockStyle.Fill }));
        detailsTable = new TableLayoutPanel { Dock = DockStyle.Fill, RowCount = 3 };
        detailsTable.Controls.AddRange(new Control[] { detailsLabel1 = new Label { AutoSize = true }, detailsLabel2 = new Label { AutoSize = true }, detailsLabel3 = new Label { AutoSize = true } });
        previewTabPage = Put(new TabPage("Preview"), DockStyle.None, previewPanel = Put(new Panel(), DockStyle.Fill,
            browserPanel = Put(new Panel(), DockStyle.Fill, browserHostPanel = Put(new Panel(), DockStyle.Fill, PreviewBrowser = new WebBrowser { Dock = DockStyle.Fill })),
            detailsPanel = Put(new Panel { Height = 64 }, DockStyle.Top, tablePanel = Put(new Panel(), DockStyle.Fill, detailsTable))));
        splitTabPage = Put(new TabPage("Split"), DockStyle.None, splitterPanel = Put(new Panel(), DockStyle.Fill, splitterForm));
        mainTabControl = new TabControl { Dock = DockStyle.Fill };
        mainTabControl.TabPages.AddRange(new[] { filesTabPage, itemsTabPage, previewTabPage, splitTabPage });
        bodyPanel = Put(new Panel(), DockStyle.Fill, mainTabControl);
        footerPanel = Put(new Panel { Height = 96 }, DockStyle.Bottom,
            rightPanel = Put(new Panel(), DockStyle.Fill, Row(out resultPanel, out resultCaptionLabel, "Split:", out ResultLabel),
                Row(out elapsedPanel, out elapsedCaptionLabel, "Load took:", out ElapsedLabel), Row(out summaryPanel, out summaryCaptionLabel, "Loaded:", out SummaryLabel)),
            leftPanel = Put(new Panel { Width = 400 }, DockStyle.Left, Row(out timePanel, out timeCaptionLabel, "Loaded at:", out TimeLabel),
                Row(out pathPanel, out pathCaptionLabel, "Last file:", out PathLabel), Row(out countPanel, out countCaptionLabel, "Items:", out CountLabel),
                statusPanel = Put(new Panel { Height = 18 }, DockStyle.Top, StatusLabel = new Label { Dock = DockStyle.Fill })),
            progressPanel = Put(new Panel { Height = 20 }, DockStyle.Bottom, progressHostPanel = Put(new Panel(), DockStyle.Fill, progressBar = new ProgressBar { Dock = DockStyle.Fill })));
        itemsTreeView.AfterSelect += itemsTreeView_AfterSelect;
        loadWorker.DoWork += loadWorker_DoWork;
        loadWorker.ProgressChanged += loadWorker_ProgressChanged;
        loadWorker.RunWorkerCompleted += loadWorker_RunWorkerCompleted;
        FileSystemEventHandler reload = (sender, e) =>
        {
            lock (_syncRoot) if (!_itemsByFile.ContainsKey(e.FullPath)) return;
            Open(new[] { e.FullPath });
        };
        fileWatcher.Changed += reload;
        fileWatcher.Created += reload;
        fileWatcher.Renamed += (sender, e) => reload(sender, e);
        fileWatcher.Deleted += (sender, e) =>
        {
            lock (_syncRoot) if (!_itemsByFile.Remove(e.FullPath)) return;
            if (!loadWorker.IsBusy) Rebuild();
        };
        Shown += (sender, e) => Open(Files ?? new List<string>());
        ClientSize = new Size(800, 560);
        Controls.AddRange(new Control[] { bodyPanel, footerPanel, headerPanel });
        Text = AppInfo.Name;
        Icon = Icon.FromHandle(ImageResources.AppIcon.GetHicon());
        ResumeLayout(false);
    }

    public void Open(IEnumerable<string> files)
    {
        _pendingFiles.AddRange(files.Select(Path.GetFullPath));
        if (loadWorker.IsBusy || _pendingFiles.Count == 0) return;
        List<string> batch = _pendingFiles.Distinct().ToList();
        _pendingFiles.Clear();
        _processedCount = 0;
        _totalCount = batch.Count;
        KeepAwake(EsContinuous | EsSystemRequired);
        _progressForm = new ProgressForm();
        _progressForm.Show(this);
        loadWorker.RunWorkerAsync(batch);
    }

    private void loadWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        Stopwatch watch = Stopwatch.StartNew();
        var errors = new List<string>();
        foreach (string file in (List<string>)e.Argument)
        {
            loadWorker.ReportProgress(_processedCount * 100 / _totalCount, file);
            try
            {
                List<CalendarItem> items = ItemCollector.Read(file, _bufferSize).Items;
                lock (_syncRoot) _itemsByFile[file] = items;
            }
            catch (Exception ex)
            {
                errors.Add(ex.Message);
            }
            _processedCount++;
        }
        LastMessage = errors.Count > 0 ? string.Join(" ", errors) : _processedCount + " file(s) loaded.";
        e.Result = watch.Elapsed;
    }

    private void loadWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        progressBar.Value = e.ProgressPercentage;
        _progressForm.Report(Path.GetFileName((string)e.UserState), e.ProgressPercentage);
        PathLabel.Text = (string)e.UserState;
    }

    private void loadWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        KeepAwake(EsContinuous);
        _progressForm.Close();
        progressBar.Value = 100;
        StatusLabel.Text = LastMessage;
        TimeLabel.Text = DateTime.Now.ToString("T");
        ElapsedLabel.Text = e.Result.ToString();
        Rebuild();
        Open(new string[0]);
    }

    private void Rebuild()
    {
        lock (_syncRoot) _calendarItems = _itemsByFile.Values.SelectMany(items => items).ToList();
        filesTreeView.Nodes.Clear();
        itemsTreeView.Nodes.Clear();
        foreach (var pair in _itemsByFile) filesTreeView.Nodes.Add(Path.GetFileName(pair.Key) + " (" + pair.Value.Count + " items)");
        int shown = 0;
        foreach (CalendarItem item in _calendarItems.OrderBy(item => item.Start == null).ThenBy(item => item.Start))
        {
            DateTime start = item.Start ?? DateTime.MinValue;
            TreeNode node = item.Start == null ? DateNode(itemsTreeView.Nodes, "Undated", item, 0, 0, 0)
                : DateNode(DateNode(DateNode(itemsTreeView.Nodes, start.ToString("yyyy"), item, start.Year, 0, 0).Nodes, start.ToString("MMMM"), item, start.Year, start.Month, 0).Nodes,
                    start.ToString("%d"), item, start.Year, start.Month, start.Day);
            if (shown++ < MaxDisplayedItems) node.Nodes.Add(new TreeNode(item.Summary ?? "") { Tag = item });
        }
        CountLabel.Text = _calendarItems.Count.ToString();
        SummaryLabel.Text = _itemsByFile.Count + " file(s), " + _calendarItems.Count + " item(s)" + (shown > MaxDisplayedItems ? "; the first " + MaxDisplayedItems + " are listed" : "");
        splitterForm.SetFiles(_itemsByFile.Keys);
        if (_itemsByFile.Count == 0) return;
        fileWatcher.Path = Path.GetDirectoryName(_itemsByFile.Keys.Last());
        fileWatcher.EnableRaisingEvents = true;
    }

    private static TreeNode DateNode(TreeNodeCollection nodes, string text, CalendarItem item, int year, int month, int day)
    {
        TreeNode node = nodes[text] ?? nodes.Add(text, text);
        if (node.Tag == null) node.Tag = new DateFilter { Events = new List<CalendarItem>(), Year = year, Month = month, Day = day };
        ((DateFilter)node.Tag).Events.Add(item);
        return node;
    }

    private void itemsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
        var filter = e.Node.Tag as DateFilter;
        var item = e.Node.Tag as CalendarItem;
        if (filter != null) SummaryLabel.Text = filter.Events.Count + " item(s) in " + e.Node.FullPath;
        if (item == null) return;
        detailsLabel1.Text = item.Summary;
        detailsLabel2.Text = item.Start + " – " + item.End;
        detailsLabel3.Text = item.Location;
        string text = string.Join("\r\n", item.Lines);
        PreviewBrowser.DocumentText = "<pre>" + WebUtility.HtmlEncode(text.Length > MaxPreviewLength ? text.Substring(0, MaxPreviewLength) : text) + "</pre>";
        mainTabControl.SelectedTab = previewTabPage;
    }
}
