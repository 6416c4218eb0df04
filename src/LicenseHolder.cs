/*
 * Static holder for raw licence bytes and the licensing library's interface instance.
 */
using TreeksLicensingLibrary2.EasyIntegration;

internal static class LicenseHolder
{
    private static byte[] _licenseData;

    internal static TLLInterface Licensing;
}
