/*
 * Result that bundles three promise results under one overall success flag.
 */
namespace Common.Domain.Promises
{
    public class TriplePromiseResult<TFirst, TSecond, TThird> : PromiseResult
        where TFirst : PromiseResult
        where TSecond : PromiseResult
        where TThird : PromiseResult
    {
        /// <summary>
        /// The overall flag is set on its own, so it need not agree with the three parts' own
        /// Succeed values.
        /// </summary>
        public TriplePromiseResult(bool succeed, TFirst first, TSecond second, TThird third) : base(succeed)
        {
            First = first;
            Second = second;
            Third = third;
        }

        public TFirst First { get; }

        public TSecond Second { get; }

        public TThird Third { get; }
    }
}
