/*
 * Declares the callback a listener gets when the current culture changes.
 */
namespace Mobile.ViewModels.Localization
{
    public interface ICurrentCultureChangedUIThreadListener
    {
        void OnCurrentCultureChangedInUIThread();
    }
}
