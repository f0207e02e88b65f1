/*
 * Both members carry explicit hexadecimal values, so a default-valued field of this enum matches
 * neither.
 */
namespace Common.Domain.CId.Authentication
{
    public enum CIdAuthenticationMethod
    {
        None = 0x00000002,
        AuthToken = 0x00000003
    }
}
