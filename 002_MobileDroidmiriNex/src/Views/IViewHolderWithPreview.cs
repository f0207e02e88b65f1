/*
 * Lets a view holder refresh its preview from a view model object.
 */
namespace Mobile.Droid.miriNex.Views;

public interface IViewHolderWithPreview
{
    void UpdatePreview(object viewModel);
}
