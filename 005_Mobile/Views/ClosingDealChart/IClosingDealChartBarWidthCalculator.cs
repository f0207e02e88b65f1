namespace Mobile.Views.ClosingDealChart
{
    public interface IClosingDealChartBarWidthCalculator
    {
        /// <summary>
        /// The unit the closing deal chart scales its strokes by: a tenth of the room each bar gets.
        /// </summary>
        float Calculate(float canvasWidth, int barCount);
    }
}
