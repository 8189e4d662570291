/*
 * Delegate matching LicenseLost, taking only the application and hidden from COM.
 */
using System.Runtime.InteropServices;
namespace LicClientUILib
{
    [ComVisible(false)]
    public delegate void _IClientAppEvents_LicenseLostEventHandler([In(), MarshalAs(
        UnmanagedType.Interface)] ClientApp pApp);
}
