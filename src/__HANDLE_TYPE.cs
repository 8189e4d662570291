/*
 * Hidden type-library enum whose only member, __UNUSED__, is zero.
 */
using System.Runtime.InteropServices;
namespace LicClientUILib
{
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public enum __HANDLE_TYPE
    {
        __UNUSED__ = 0,
    }
}
