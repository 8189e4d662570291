using System.Runtime.InteropServices;
namespace LicClientUILib
{
    /// <summary>
    /// `new LicenseDialog()` creates a LicenseDialogClass.
    /// </summary>
    [Guid("FD616D4F-D327-4E5B-B37E-3BD3925A81B8")]
    [CoClass(typeof(LicenseDialogClass))]
    [ComImport()]
    public interface LicenseDialog : ILicenseDialog
    {
    }
}
