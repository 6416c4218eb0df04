/*
 * A process-wide licensed flag that stays false until code sets it.
 */
using System.Windows.Forms;

internal static class LicenseState
{
    internal static bool IsLicensed = false;
}
