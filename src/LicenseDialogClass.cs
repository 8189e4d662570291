/*
 * Declares a creatable COM class for a license dialog. ComImport with this Guid as the class ID
 * lets the runtime create the COM object. Each extern InternalCall method is routed by interop to
 * that object instead of to managed code. Applications are passed as ClientApp interface pointers
 * and windows as raw handles.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace LicClientUILib
{
    [Guid("7E7D6AFD-74E8-40DB-8757-D0CD7505A474")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class LicenseDialogClass : ILicenseDialog, LicenseDialog
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddApplication([In(), MarshalAs(
            UnmanagedType.Interface)] ClientApp pApp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveApplication([In(), MarshalAs(
            UnmanagedType.Interface)] ClientApp pApp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadRegisteredApplications();
        /// <summary>
        /// hParentWindow is a native window handle passed through as IntPtr, and the int result is
        /// whatever the COM object returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int ShowModal([In()] IntPtr hParentWindow);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ImportLicenseFile([In()] IntPtr hParentWindow, [In(),
            MarshalAs(UnmanagedType.BStr)] string pszLicenseFile, [In()] bool bSilent);
    }
}
