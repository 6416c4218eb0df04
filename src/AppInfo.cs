/*
 * Holds the application name, a static data folder and a settable configuration path.
 */
using System;
using System.IO;
using TreeksLicensingLibrary2.EasyIntegration.Customisation;

public static class AppInfo
{
    private const string AppName = "TalbeBex ICS Splitter Tool";
    private static string _dataFolder;

    public static string ConfigPath { get; set; }

    public static string OutputFolder { get; set; }

    public static string Name { get { return AppName; } }

    public static string Version { get { return typeof(AppInfo).Assembly.GetName().Version.ToString(); } }

    public static string DataFolder
    {
        get { return _dataFolder ?? (_dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppName)); }
    }

    public static ProductInfo Product { get { return new ProductInfo { Name = AppName, Version = Version }; } }

    public static void Load()
    {
        if (ConfigPath == null) ConfigPath = Path.Combine(DataFolder, "options.txt");
        OutputFolder = File.Exists(ConfigPath) ? File.ReadAllText(ConfigPath).Trim() : "";
    }
}
