/*
 * Size constants, where BUFFER_SIZE equals RSA_MAX_SIZE minus RSA_RESERVED: 128 - 11 = 117.
 */
namespace LicClientUILib
{
    public enum LICENSE_CONSTANTS
    {
        RSA_RESERVED = 11,
        RSA_MAX_SIZE = 128,
        BUFFER_SIZE = 117,
    }
}
