/*
 * Called back when a panel's price (Y) transformation is replaced.
 */
namespace Mobile.ViewModels.Chart.Context
{
    public interface IPriceTransformationChangedListener
    {
        void OnYTransformationChanged();
    }
}
