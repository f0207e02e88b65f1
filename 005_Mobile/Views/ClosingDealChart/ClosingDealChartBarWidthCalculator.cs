/*
 * Returns a tenth of each bar's share of the canvas: 300 px over 10 bars gives 3 px. No bars or no
 * width gives 1.
 */
using Core.Container.Attributes;

namespace Mobile.Views.ClosingDealChart
{
    [Export(typeof(IClosingDealChartBarWidthCalculator))]
    public sealed class ClosingDealChartBarWidthCalculator : IClosingDealChartBarWidthCalculator
    {
        public float Calculate(float canvasWidth, int barCount)
        {
            return barCount <= 0 || canvasWidth <= 0 ? 1f : canvasWidth / barCount / 10f;
        }
    }
}
