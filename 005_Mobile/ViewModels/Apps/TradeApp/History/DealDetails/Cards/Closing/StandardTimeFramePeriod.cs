using Common.Domain.ChartFrames;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    /// <summary>
    /// The closing deal chart's bar period as the chart's frame period: a time frame of that many minutes.
    /// </summary>
    public sealed class StandardTimeFramePeriod
    {
        public StandardTimeFramePeriod(TimeFrame timeFrame)
        {
            TimeFrame = timeFrame;
        }

        public TimeFrame TimeFrame { get; }

        public static implicit operator ChartFramePeriod(StandardTimeFramePeriod period)
        {
            return period == null ? null : new ChartFramePeriod(ChartFramePeriodType.TimeFrame, (int)period.TimeFrame);
        }
    }
}
