/*
 * Tracks which view model is current for listeners: the top screen's, or the selected tab when the
 * top is a tabbed page. Each ViewShown finds the top again and moves the PropertyChanged
 * subscription to the new tabbed page, so CurrentTabViewModelChanged fires both on screen changes
 * and on tab switches.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Follows the top of the back stack as screens are shown; a screen shown before the main thread made its view model
    /// counts once the view model is made.
    /// </summary>
    public class TopViewModelService : ITopViewModelService
    {
        private readonly IUIThreadBackStack _backStack;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private ITabbedPageViewModel _topTabbedPage;

        public TopViewModelService(IUIThreadBackStack backStack, IUIThreadViewShownEventSource viewShownEventSource, IUIThreadDispatcher uiThreadDispatcher)
        {
            _backStack = backStack;
            _uiThreadDispatcher = uiThreadDispatcher;
            viewShownEventSource.ViewShown += OnViewShown;
        }

        public event Action CurrentTabViewModelChanged;

        public object CurrentTabViewModel
        {
            get
            {
                // Null when the stack is empty or the top's view model has not been made yet.
                object top = _backStack.BackStack.LastOrDefault()?.ViewModel;
                return top is ITabbedPageViewModel tabbedPage ? tabbedPage.SelectedTabViewModel : top;
            }
        }

        private void OnViewShown()
        {
            IBackStackItem top = _backStack.BackStack.LastOrDefault();
            if (top != null && top.ViewModel == null)
            {
                // NavigationService sets view models on the main thread, so the update is
                // dispatched to the UI thread.
                top.ViewModelCreated += () => _uiThreadDispatcher.ExecuteAsync(OnTopChanged);
                // Checked again after subscribing: a view model set in between would have raised
                // the event before the handler existed, so it is handled now instead.
                if (top.ViewModel == null)
                {
                    return;
                }
            }

            OnTopChanged();
        }

        private void OnTopChanged()
        {
            if (_topTabbedPage != null)
            {
                // Unsubscribed first, so a page no longer on top stops raising tab changes.
                _topTabbedPage.PropertyChanged -= OnTopTabbedPagePropertyChanged;
            }

            _topTabbedPage = _backStack.BackStack.LastOrDefault()?.ViewModel as ITabbedPageViewModel;
            if (_topTabbedPage != null)
            {
                _topTabbedPage.PropertyChanged += OnTopTabbedPagePropertyChanged;
            }

            CurrentTabViewModelChanged?.Invoke();
        }

        private void OnTopTabbedPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ITabbedPageViewModel.SelectedTabViewModel))
            {
                CurrentTabViewModelChanged?.Invoke();
            }
        }
    }
}
