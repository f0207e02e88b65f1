/*
 * Immutable restart outcome: either the shared Success value with no error, or a failure carrying
 * an Error. The public constructor always produces a failure.
 */
using Common.Domain.Connection;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying
{
    public readonly struct RestartCopyingResult
    {
        public bool Succeed { get; }
        public Error Error { get; }

        public RestartCopyingResult(Error error)
        {
            Error = error;
            Succeed = false;
        }

        private RestartCopyingResult(bool succeed)
        {
            Succeed = succeed;
            Error = null;
        }

        public static readonly RestartCopyingResult Success = new RestartCopyingResult(true);
    }
}
