/*
 * Declares the observer's COM interface: applications are added, then each ObserveLicenses call
 * checks them, while SuspendObserver, ResumeObserver and KillObserver decide whether a rejected
 * licence raises LicenseLost.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace LicClientUILib
{
    /// <summary>
    /// The methods stand in LicenseObserverClass's order, which is the vtable native code follows.
    /// </summary>
    [Guid("006CA271-08B6-438E-B1CB-EE5C242773F5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface ILicenseObserver
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddApplication([In(), MarshalAs(UnmanagedType.Interface)] ClientApp pApp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveApplication([In(), MarshalAs(UnmanagedType.Interface)] ClientApp pApp);
        /// <summary>
        /// The tests expect a killed observer to return false and report nothing, even when
        /// validation accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void KillObserver();
        /// <summary>
        /// While suspended, checks still return false for a rejected licence but raise no
        /// LicenseLost.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendObserver();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeObserver();
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool ObserveLicenses([In()] int nTimeout, [In()] IntPtr hTargetWindow, [In()] int nMessageID);
    }
}
