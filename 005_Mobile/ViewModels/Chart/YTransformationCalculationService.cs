/*
 * Builds a panel's price-to-pixel mapping so that the price range fills the height left after
 * padding.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Fits a price range between the top and bottom padding of a panel.
    /// </summary>
    [Export(typeof(IYTransformationCalculationService))]
    public sealed class YTransformationCalculationService : IYTransformationCalculationService
    {
        public IYTransformation Calculate(MinMax? minMax, double height, double topPadding, double bottomPadding)
        {
            var range = minMax ?? MinMax.Empty;
            var usable = height - topPadding - bottomPadding;
            var delta = range.Delta;
            if (usable <= 0 || delta <= 0)
            {
                // With no usable height, or with a flat or empty range, the factory builds the
                // mapping from the bare range and the full height.
                return YTransformationFactory.Create(range.Min, range.Max, height);
            }

            var pixelsPerPrice = usable / delta;
            // Height 500, paddings 20 and 30, and a range of 1.10 to 1.19 give 5000 pixels per
            // price and a top price of 1.194.
            return new YTransformation(range.Max + topPadding / pixelsPerPrice, pixelsPerPrice, height);
        }
    }
}
