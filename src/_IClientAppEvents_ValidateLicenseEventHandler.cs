/*
 * Delegate matching ValidateLicense and hidden from COM; because pResult is by reference, the
 * handler's assignment reaches the caller.
 */
using System.Runtime.InteropServices;
namespace LicClientUILib
{
    [ComVisible(false)]
    public delegate void _IClientAppEvents_ValidateLicenseEventHandler([In(), MarshalAs(
        UnmanagedType.Interface)] ClientApp pApp, [In(), MarshalAs(UnmanagedType.BStr)] string pszOptions,
        [In()] int nLicenseType, [In(), Out()] ref bool pResult);
}
