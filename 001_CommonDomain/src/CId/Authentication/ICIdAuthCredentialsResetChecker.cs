/*
 * Decides from a connection Error whether stored credentials should be reset.
 */
using Common.Domain.Connection;

namespace Common.Domain.CId.Authentication
{
    public interface ICIdAuthCredentialsResetChecker
    {
        bool ShouldResetCredentials(Error error);
    }
}
