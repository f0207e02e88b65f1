using System.Collections.Generic;
using Common.Domain.Promises;

namespace Common.Domain.Autochartist
{
    /// <summary>
    /// Autochartist patterns found for a symbol; empty on failure.
    /// </summary>
    public class LoadingAutochartistResult : PromiseResult
    {
        public LoadingAutochartistResult(bool succeed, IReadOnlyList<IAutochartist> patterns) : base(succeed)
        {
            Patterns = patterns ?? new IAutochartist[0];
        }

        public IReadOnlyList<IAutochartist> Patterns { get; }
    }
}
