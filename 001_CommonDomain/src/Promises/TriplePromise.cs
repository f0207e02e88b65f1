namespace Common.Domain.Promises {
    /// <summary>
    /// Joins three promises into one that completes with a combined result once all three have
    /// reported.
    /// </summary>
    public class TriplePromise<TFirstPromiseResult, TSecondPromiseResult, TThirdPromiseResult> : Promise<TriplePromiseResult<TFirstPromiseResult, TSecondPromiseResult, TThirdPromiseResult>>
        where TFirstPromiseResult : PromiseResult
        where TSecondPromiseResult : PromiseResult
        where TThirdPromiseResult : PromiseResult {
        /// <summary>
        /// TryToComplete treats a null field as meaning that part has not reported yet.
        /// </summary>
        private TFirstPromiseResult _firstPromiseResult;
        private TSecondPromiseResult _secondPromiseResult;
        private TThirdPromiseResult _thirdPromiseResult;

        [System.Obsolete("Use async await instead")]
        public TriplePromise(IPromise<TFirstPromiseResult> firstPromise, IPromise<TSecondPromiseResult> secondPromise,
            IPromise<TThirdPromiseResult> thirdPromise) {
            // The three callbacks may fire in any order; each one stores its result and then
            // checks whether all three are now present.
            firstPromise.OnCompleted(result => {
                _firstPromiseResult = result;
                TryToComplete();
            });

            secondPromise.OnCompleted(result => {
                _secondPromiseResult = result;
                TryToComplete();
            });

            thirdPromise.OnCompleted(result => {
                _thirdPromiseResult = result;
                TryToComplete();
            });
        }

        private void TryToComplete() {
            // Returns early until the last result arrives, so whichever callback fires last raises
            // completion.
            if (_firstPromiseResult == null || _secondPromiseResult == null || _thirdPromiseResult == null)
                return;

            // Overall success is the AND of the parts, so true, true, false gives false, while all
            // three individual results are still passed along.
            var promiseResult = new TriplePromiseResult<TFirstPromiseResult, TSecondPromiseResult, TThirdPromiseResult>(
                _firstPromiseResult.Succeed && _secondPromiseResult.Succeed && _thirdPromiseResult.Succeed,
                _firstPromiseResult, _secondPromiseResult, _thirdPromiseResult);

            RaiseCompleted(promiseResult);
        }
    }
}
