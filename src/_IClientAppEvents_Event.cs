/*
 * Gives each of the three events an add_/remove_ pair; ComEventInterface names the provider type
 * that Program and the tests read by reflection and construct for one ClientApp.
 */
using System.Runtime.InteropServices;
namespace LicClientUILib
{
    /// <summary>
    /// The events of _IClientAppEvents, as the add_ and remove_ methods that
    /// _IClientAppEvents_EventProvider implements.
    /// </summary>
    [ComEventInterface(typeof(_IClientAppEvents), typeof(_IClientAppEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IClientAppEvents_Event
    {
        /// <summary>
        /// Adding one delegate twice is expected to register it twice.
        /// </summary>
        void add_ValidateLicense(_IClientAppEvents_ValidateLicenseEventHandler handler);
        /// <summary>
        /// Each removal drops one registration of that delegate; removing one never added leaves
        /// the others in place.
        /// </summary>
        void remove_ValidateLicense(_IClientAppEvents_ValidateLicenseEventHandler handler);
        void add_LicenseChanged(_IClientAppEvents_LicenseChangedEventHandler handler);
        void remove_LicenseChanged(_IClientAppEvents_LicenseChangedEventHandler handler);
        void add_LicenseLost(_IClientAppEvents_LicenseLostEventHandler handler);
        void remove_LicenseLost(_IClientAppEvents_LicenseLostEventHandler handler);
    }
}
