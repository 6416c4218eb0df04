public sealed class SplitPart
{
    private string _path;
    private string _groupName;
    private int _itemCount;

    public string Path { get { return _path; } set { _path = value; } }
    public string GroupName { get { return _groupName; } set { _groupName = value; } }
    public int ItemCount { get { return _itemCount; } set { _itemCount = value; } }
}
