/*
 * Sign-up channels. Email is 0 and the default.
 */
namespace Common.Domain.CId
{
    public enum CIdAccountRegistrationMethod
    {
        Email,
        Facebook,
        Google,
        Apple,
    }
}
