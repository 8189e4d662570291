/*
 * Declares the dialog's COM interface: client applications are registered, by AddApplication or
 * LoadRegisteredApplications, before ShowModal or ImportLicenseFile act on them.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace LicClientUILib
{
    /// <summary>
    /// The methods stand in LicenseDialogClass's order, which is the vtable native code follows.
    /// </summary>
    [Guid("FD616D4F-D327-4E5B-B37E-3BD3925A81B8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface ILicenseDialog
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddApplication([In(), MarshalAs(UnmanagedType.Interface)] ClientApp pApp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveApplication([In(), MarshalAs(UnmanagedType.Interface)] ClientApp pApp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadRegisteredApplications();
        /// <summary>
        /// IntPtr.Zero gives no parent window; the tests read the result as the number of
        /// registered applications.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int ShowModal([In()] IntPtr hParentWindow);
        /// <summary>
        /// The path goes over as a BSTR; a failing native result is thrown as an exception, which
        /// the tests expect as FileNotFoundException for a missing file.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ImportLicenseFile([In()] IntPtr hParentWindow, [In(), MarshalAs(UnmanagedType.BStr)]
            string pszLicenseFile, [In()] bool bSilent);
    }
}
