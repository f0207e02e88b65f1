using Common.Domain.CId.Account;

namespace Common.Domain.Connection
{
    public interface ICIdLoggedInUserService
    {
        /// <summary>
        /// Profile of the signed-in user; null while nobody is signed in.
        /// </summary>
        ICIdUserProfile LoggedInUser { get; }
    }
}
