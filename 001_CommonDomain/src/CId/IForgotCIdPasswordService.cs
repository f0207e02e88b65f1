/*
 * Sends a password-reset request for an email or ID string, returning a cancellable promise of the
 * ForgotPasswordResult.
 */
using Common.Domain.CId.ELRONEX;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId
{
    public interface IForgotCIdPasswordService
    {
        IPromise<ForgotPasswordResult> SendForgotPasswordRequestAsync(string emailOrCtId, IPublicCancellationToken cancellationToken);
    }
}
