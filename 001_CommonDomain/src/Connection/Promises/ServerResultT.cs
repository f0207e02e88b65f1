/*
 * Typed variant holding either a value or an error; Value is default after an error.
 */
namespace Common.Domain.Connection.Promises
{
    public class ServerResult<TValue> : ServerResult
    {
        public ServerResult(TValue value)
        {
            Value = value;
        }

        public ServerResult(Error error) : base(error)
        {
        }

        public TValue Value { get; }
    }
}
