/*
 * Declares the creatable COM class behind ClientApp, whose only members are the three add_/remove_
 * event pairs. The extern InternalCall methods have no managed body. Each must match its
 * _IClientAppEvents_Event signature exactly, since the class implements that interface through
 * ClientApp.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace LicClientUILib
{
    /// <summary>
    /// Constructing this class creates the COM object registered under this GUID; the runtime
    /// routes the event methods below to the provider that _IClientAppEvents_Event names.
    /// </summary>
    [Guid("76B10243-E114-486C-947A-4A7E07347CFD")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class ClientAppClass : ClientApp
    {
        /// <summary>
        /// A ValidateLicense handler gives its verdict through its ref result argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_ValidateLicense(_IClientAppEvents_ValidateLicenseEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_ValidateLicense(_IClientAppEvents_ValidateLicenseEventHandler handler);
        /// <summary>
        /// The tests expect LicenseChanged only after an imported licence is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_LicenseChanged(_IClientAppEvents_LicenseChangedEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_LicenseChanged(_IClientAppEvents_LicenseChangedEventHandler handler);
        /// <summary>
        /// The tests expect LicenseLost when an observed licence is rejected.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void add_LicenseLost(_IClientAppEvents_LicenseLostEventHandler handler);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void remove_LicenseLost(_IClientAppEvents_LicenseLostEventHandler handler);
    }
}
