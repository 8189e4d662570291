using System.Runtime.InteropServices;
namespace LicClientUILib
{
    /// <summary>
    /// One sink a handler, advised on the connection point under m_dwCookie; each event calls
    /// its delegate when one is set.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    internal sealed class _IClientAppEvents_SinkHelper : _IClientAppEvents
    {
        public int m_dwCookie;
        public _IClientAppEvents_ValidateLicenseEventHandler m_ValidateLicenseDelegate;
        public _IClientAppEvents_LicenseChangedEventHandler m_LicenseChangedDelegate;
        public _IClientAppEvents_LicenseLostEventHandler m_LicenseLostDelegate;

        /// <summary>
        /// pResult goes on by ref, so what the handler assigns reaches the native caller.
        /// </summary>
        public void ValidateLicense(ClientApp pApp, string pszOptions, int nLicenseType, ref bool pResult)
        {
            if (m_ValidateLicenseDelegate != null)
            {
                m_ValidateLicenseDelegate(pApp, pszOptions, nLicenseType, ref pResult);
            }
        }

        public void LicenseChanged(ClientApp pApp, string pszOptions, int nLicenseType)
        {
            if (m_LicenseChangedDelegate != null)
            {
                m_LicenseChangedDelegate(pApp, pszOptions, nLicenseType);
            }
        }

        public void LicenseLost(ClientApp pApp)
        {
            if (m_LicenseLostDelegate != null)
            {
                m_LicenseLostDelegate(pApp);
            }
        }
    }
}
