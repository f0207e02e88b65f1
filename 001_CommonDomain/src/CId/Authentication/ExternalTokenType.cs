/*
 * External sign-in providers; the chosen name is sent as the provider value.
 */
namespace Common.Domain.CId.Authentication
{
    public enum ExternalTokenType
    {
        Google,
        Facebook,
        Apple
    }
}
