using System;
using System.Collections.Generic;
using Common.Domain.Copy.StrategyProviders;

namespace Common.Domain.Copy.Roi
{
    /// <summary>
    /// The daily return of strategies, loaded from the copy trading service on first ask.
    /// </summary>
    public interface IStrategyRoiRepository
    {
        /// <summary>
        /// Raised with the strategy's id once its points are loaded.
        /// </summary>
        event Action<long> Loaded;

        /// <summary>
        /// The strategy's return over the period, oldest point first, each relative to the period's start;
        /// empty until loaded.
        /// </summary>
        IReadOnlyList<Roi> GetRois(IStrategyProvider strategyProvider, StrategyRoiPeriod period);
    }
}
