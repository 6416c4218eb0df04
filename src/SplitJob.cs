/*
 * Holds the settings and results of one split run as a plain mutable object: the input path,
 * output folder and file-name pattern, the chosen SplitMode, an optional date range and several
 * index, page and count values, plus lists of produced parts and warnings. Each setting is a
 * get/set property over its own private field. Nothing here checks ranges or ties one value to
 * another, so callers must keep them consistent themselves.
 */
using System;
using System.Collections.Generic;

public sealed class SplitJob
{
    private int _startIndex;
    private int _endIndex;
    private int _pageCount;
    private int _maxPageLength;
    private int _firstPage;
    private int _lastPage;
    private int _rowsPerPage;
    private int _columnCount;
    private int _itemCount;
    private string _outputFolder;
    private string _inputPath;
    private string _fileNamePattern;
    private bool _includeHeader;
    /// <summary>
    /// Both ends of the date range are nullable, so each can be left unset on its own; nothing here
    /// checks that FromDate is not later than ToDate.
    /// </summary>
    private DateTime? _fromDate;
    private DateTime? _toDate;
    private SplitMode _mode;
    /// <summary>
    /// Readonly and created once, so Items and Warnings always return the same list instance and
    /// callers add to it in place; HasItems and HasWarnings read its live count.
    /// </summary>
    private readonly List<SplitPart> _items = new List<SplitPart>();
    private readonly List<string> _warnings = new List<string>();

    public int StartIndex { get { return _startIndex; } set { _startIndex = value; } }
    public int EndIndex { get { return _endIndex; } set { _endIndex = value; } }
    public int PageCount { get { return _pageCount; } set { _pageCount = value; } }
    public int MaxPageLength { get { return _maxPageLength; } set { _maxPageLength = value; } }
    public int FirstPage { get { return _firstPage; } set { _firstPage = value; } }
    public int LastPage { get { return _lastPage; } set { _lastPage = value; } }
    public int RowsPerPage { get { return _rowsPerPage; } set { _rowsPerPage = value; } }
    public int ColumnCount { get { return _columnCount; } set { _columnCount = value; } }
    public int ItemCount { get { return _itemCount; } set { _itemCount = value; } }
    public string OutputFolder { get { return _outputFolder; } set { _outputFolder = value; } }
    public string InputPath { get { return _inputPath; } set { _inputPath = value; } }
    public string FileNamePattern { get { return _fileNamePattern; } set { _fileNamePattern = value; } }
    public bool IncludeHeader { get { return _includeHeader; } set { _includeHeader = value; } }
    public DateTime? FromDate { get { return _fromDate; } set { _fromDate = value; } }
    public DateTime? ToDate { get { return _toDate; } set { _toDate = value; } }
    public SplitMode Mode { get { return _mode; } set { _mode = value; } }
    public bool HasItems { get { return _items.Count > 0; } }
    public bool HasWarnings { get { return _warnings.Count > 0; } }
    public List<SplitPart> Items { get { return _items; } }
    public List<string> Warnings { get { return _warnings; } }
}
