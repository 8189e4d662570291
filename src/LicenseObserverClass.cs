/*
 * Declares a creatable COM class for a license observer, created through its Guid class ID, with
 * every extern method forwarded to the COM object by interop. Applications are added or removed as
 * ClientApp interface pointers. The observer itself can be suspended, resumed or killed.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace LicClientUILib
{
    [Guid("99B77095-99F5-465E-80CE-5D41B4CEDC13")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class LicenseObserverClass : ILicenseObserver, LicenseObserver
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddApplication([In(), MarshalAs(
            UnmanagedType.Interface)] ClientApp pApp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveApplication([In(), MarshalAs(
            UnmanagedType.Interface)] ClientApp pApp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void KillObserver();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendObserver();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeObserver();
        /// <summary>
        /// The timeout, target window handle and message ID are passed through as plain int and
        /// IntPtr values, and the bool result comes back from the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ObserveLicenses([In()] int nTimeout, [In()] IntPtr hTargetWindow,
            [In()] int nMessageID);
    }
}
