/*
 * Promise result that carries one value alongside the success flag.
 */
namespace Common.Domain.Promises
{
    public class ValuePromiseResult<TValue> : PromiseResult
    {
        public ValuePromiseResult(bool succeed, TValue value) : base(succeed)
        {
            Value = value;
        }

        public TValue Value { get; }
    }
}
