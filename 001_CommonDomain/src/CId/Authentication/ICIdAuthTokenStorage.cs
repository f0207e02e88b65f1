/*
 * Stores auth tokens keyed by a long login, with set, get and clear operations.
 */
namespace Common.Domain.CId.Authentication
{
    public interface ICIdAuthTokenStorage
    {
        void SetAuthToken(long login, string authToken);
        string GetAuthToken(long itemKey);
        void ClearAuthToken(long login);
    }
}
