/*
 * Sharing modes numbered 0 to 3; 1 | 2 gives 3, which is LSM_HASH, so these are single values, not
 * flags.
 */
namespace LicClientUILib
{
    public enum LICENSE_SHARE
    {
        LSM_NONE = 0,
        LSM_SESSION = 1,
        LSM_PROCESS = 2,
        LSM_HASH = 3,
    }
}
