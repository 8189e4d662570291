using System.Runtime.InteropServices;
namespace LicClientUILib
{
    /// <summary>
    /// `new ClientApp()` creates a ClientAppClass, whose events are reached through
    /// _IClientAppEvents_Event.
    /// </summary>
    [Guid("92CC8265-CE3C-47D2-BF85-C31AD4E93603")]
    [CoClass(typeof(ClientAppClass))]
    [ComImport()]
    public interface ClientApp : _IClientAppEvents_Event
    {
    }
}
