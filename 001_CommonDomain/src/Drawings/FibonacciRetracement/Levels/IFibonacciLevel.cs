using System;

namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
    public interface IFibonacciLevel
    {
        Guid InstanceId { get; }

        bool IsDisplayed { get; set; }

        /// <summary>
        /// Level as a share of the retracement height; 0.618 is 61.8%.
        /// </summary>
        double Percentage { get; set; }

        event Action<IFibonacciLevel> LevelUpdated;

        event Action Updated;
    }
}
