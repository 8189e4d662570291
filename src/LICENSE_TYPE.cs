/*
 * License types as bit flags, and TYPE_ANY is 1 | 2 | 4 | 8 = 15.
 */
namespace LicClientUILib
{
    public enum LICENSE_TYPE
    {
        TYPE_NONE = 0,
        TYPE_SIMPLE = 1,
        TYPE_NETWORK = 2,
        TYPE_DEMO = 4,
        TYPE_INTERNET = 8,
        TYPE_ANY = 15,
    }
}
