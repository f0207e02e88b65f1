using Common.Domain.Promises;

namespace Common.Domain.Connection.Promises
{
    /// <summary>
    /// Outcome of a server request: succeeded, or failed with an Error.
    /// </summary>
    public class ServerResult : PromiseResult
    {
        public ServerResult() : base(true)
        {
        }

        public ServerResult(Error error) : base(error == null)
        {
            Error = error;
        }

        public ServerResult(bool succeed, Error error) : base(succeed)
        {
            Error = error;
        }

        public Error Error { get; }
    }
}
