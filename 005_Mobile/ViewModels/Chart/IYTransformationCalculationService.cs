/*
 * Builds a y transformation from an optional price range, a height, and top and bottom paddings.
 */
namespace Mobile.ViewModels.Chart
{
    public interface IYTransformationCalculationService
    {
        IYTransformation Calculate(MinMax? minMax, double height, double topPadding, double bottomPadding);
    }
}
