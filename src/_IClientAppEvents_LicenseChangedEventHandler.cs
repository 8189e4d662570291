/*
 * Delegate matching the LicenseChanged event signature, hidden from COM by ComVisible(false).
 */
using System.Runtime.InteropServices;
namespace LicClientUILib
{
    [ComVisible(false)]
    public delegate void _IClientAppEvents_LicenseChangedEventHandler([In(), MarshalAs(
        UnmanagedType.Interface)] ClientApp pApp, [In(), MarshalAs(UnmanagedType.BStr)] string pszOptions,
        [In()] int nLicenseType);
}
