/*
 * Declares the main window's state: Win32 execution-state flags and the SetThreadExecutionState
 * import, static references to a MainForm instance and the activation form, processed and total
 * counters, display and preview size caps, a lock object, and the loaded calendar items held both
 * as one list and keyed by string. It also declares the tab, tree, status label, browser preview
 * and background worker controls. Several labels and the browser are public fields, so other code
 * writes to them directly.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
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

    private Panel enginePanel;

    private SplitterForm splitEngine;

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
}
