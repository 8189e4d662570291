using System.Runtime.InteropServices;
namespace LicClientUILib
{
    /// <summary>
    /// `new LicenseObserver()` creates a LicenseObserverClass.
    /// </summary>
    [Guid("006CA271-08B6-438E-B1CB-EE5C242773F5")]
    [CoClass(typeof(LicenseObserverClass))]
    [ComImport()]
    public interface LicenseObserver : ILicenseObserver
    {
    }
}
