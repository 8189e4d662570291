/*
 * Customer field selectors numbered 0 to 14 in sequence, plus LCI_ALL at -1.
 */
namespace LicClientUILib
{
    public enum LICENSE_CUSTOMER
    {
        /// <summary>
        /// -1 lies outside the 0 to 14 field range, so it never collides with a single field
        /// selector.
        /// </summary>
        LCI_ALL = -1,
        LCI_COMPANYID = 0,
        LCI_COMPANYNAME = 1,
        LCI_ADDRESS1 = 2,
        LCI_ADDRESS2 = 3,
        LCI_ADDRESS3 = 4,
        LCI_TOWN = 5,
        LCI_COUNTRY = 6,
        LCI_ATTENTION = 7,
        LCI_EMAIL = 8,
        LCI_LICENSETYPE = 9,
        LCI_TOKENID = 10,
        LCI_TOKENLABEL = 11,
        LCI_PHONE = 12,
        LCI_FAX = 13,
        LCI_MOBILE = 14,
    }
}
