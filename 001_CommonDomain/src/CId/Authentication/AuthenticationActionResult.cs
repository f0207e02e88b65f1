using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.CId.Account;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    /// Outcome of an action done for the signed-in user; Account is set when one was created.
    /// </summary>
    public class AuthenticationActionResult : ServerResult
    {
        public AuthenticationActionResult()
        {
        }

        public AuthenticationActionResult(Error error) : base(error)
        {
        }

        public AuthenticationActionResult(ICIdTraderAccount account)
        {
            Account = account;
        }

        public ICIdTraderAccount Account { get; }
    }
}
