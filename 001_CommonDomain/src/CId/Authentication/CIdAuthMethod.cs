/*
 * Sign-in methods, with Regular at 0 and OAuth last at 4.
 */
namespace Common.Domain.CId.Authentication
{
    public enum CIdAuthMethod
    {
        Regular,
        Facebook,
        Google,
        Apple,
        OAuth,
    }
}
