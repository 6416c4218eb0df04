/*
 * Holds the application name, a static data folder and a settable configuration path.
 */
using TreeksLicensingLibrary2.EasyIntegration.Customisation;

public static class AppInfo
{
    private const string AppName = "TalbeBex ICS Splitter Tool";
    private static string _dataFolder;

    public static string ConfigPath { get; set; }
}
