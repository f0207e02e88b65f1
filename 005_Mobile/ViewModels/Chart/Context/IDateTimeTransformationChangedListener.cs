/*
 * Called back after a chart's date/time transformation is rebuilt.
 */
namespace Mobile.ViewModels.Chart.Context
{
    public interface IDateTimeTransformationChangedListener
    {
        void OnDateTimeTransformationChanged();
    }
}
