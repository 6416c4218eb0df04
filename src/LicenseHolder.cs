/*
 * Static holder for raw licence bytes and the licensing library's interface instance.
 */
using System.IO;
using TreeksLicensingLibrary2.EasyIntegration;

internal static class LicenseHolder
{
    private static byte[] _licenseData;

    internal static TLLInterface Licensing;

    internal static bool Check()
    {
        string path = Path.Combine(AppInfo.DataFolder, "license.dat");
        _licenseData = File.Exists(path) ? File.ReadAllBytes(path) : null;
        Licensing = new TLLInterface(_licenseData, AppInfo.Product);
        LicenseState.IsLicensed = Licensing.CheckLicense();
        return LicenseState.IsLicensed;
    }
}
