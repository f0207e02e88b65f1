/*
 * Base promise result carrying only whether the operation succeeded.
 */
namespace Common.Domain.Promises
{
    public class PromiseResult
    {
        public PromiseResult(bool succeed)
        {
            Succeed = succeed;
        }

        public bool Succeed { get; }
    }
}
