using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.Authentication
{
    /// <summary>
    /// Outcome of creating an identity service user.
    /// </summary>
    public class CIdSignUpResult : ServerResult
    {
        public CIdSignUpResult()
        {
        }

        public CIdSignUpResult(Error error) : base(error)
        {
        }
    }
}
