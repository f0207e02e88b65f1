/*
 * Carries either an untyped response object or an error; when built from an error, Response stays
 * null.
 */
namespace Common.Domain.Connection.Promises
{
    public class PromiseResultWithResponse : ServerResult
    {
        public PromiseResultWithResponse(object response)
        {
            Response = response;
        }

        public PromiseResultWithResponse(Error error) : base(error)
        {
        }

        public object Response { get; }
    }
}
