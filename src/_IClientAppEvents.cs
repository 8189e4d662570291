/*
 * Declares the dispatch-only event interface for ClientApp objects. DispId 1 to 3 fixes which
 * method each IDispatch call reaches, so these numbers must stay as they are.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace LicClientUILib
{
    [Guid("195457B1-353A-4225-B0D8-7E8140660F76")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface _IClientAppEvents
    {
        /// <summary>
        /// pResult is passed in and out by reference, so a value the handler assigns is returned to
        /// the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void ValidateLicense([In(), MarshalAs(UnmanagedType.Interface)] ClientApp pApp, [In(),
            MarshalAs(UnmanagedType.BStr)] string pszOptions, [In()] int nLicenseType, [In(), 
            Out()] ref bool pResult);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void LicenseChanged([In(), MarshalAs(UnmanagedType.Interface)] ClientApp pApp, [In(),
            MarshalAs(UnmanagedType.BStr)] string pszOptions, [In()] int nLicenseType);
        /// <summary>
        /// Only the application pointer is passed, with no options string or license type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void LicenseLost([In(), MarshalAs(UnmanagedType.Interface)] ClientApp pApp);
    }
}
