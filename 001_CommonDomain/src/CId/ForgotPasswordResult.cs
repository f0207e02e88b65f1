using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId
{
    /// <summary>
    /// Outcome of asking for a password reset email.
    /// </summary>
    public class ForgotPasswordResult : ServerResult
    {
        public ForgotPasswordResult()
        {
        }

        public ForgotPasswordResult(Error error) : base(error)
        {
        }
    }
}
