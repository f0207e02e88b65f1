/*
 * Shows progress from the start of a fragment transaction until the next view is shown. The first
 * event sets IsInProgress and the second clears it, both through SetProperty so bound views are
 * told.
 */
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Main.Progress
{
    public class NavigationProgressViewModel : ViewModelBase, INavigationProgressViewModel
    {
        private bool _isInProgress;

        public NavigationProgressViewModel(IUIThreadNavigationEvents navigationEvents, IUIThreadViewShownEventSource viewShownEventSource)
        {
            navigationEvents.FragmentTransactionStarted += () => IsInProgress = true;
            viewShownEventSource.ViewShown += () => IsInProgress = false;
        }

        public bool IsInProgress
        {
            get => _isInProgress;
            private set => SetProperty(ref _isInProgress, value);
        }
    }
}
