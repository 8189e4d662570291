/*
 * Outcome codes for a license check, with LIC_NONE as the zero default.
 */
namespace LicClientUILib
{
    public enum LICENSE_RESULT
    {
        LIC_NONE = 0,
        LIC_INVALID = 1,
        LIC_TIMEOUT = 2,
        LIC_VALID = 3,
    }
}
