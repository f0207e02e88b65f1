/*
 * Each navigation change runs on the main thread: the item is added to or removed from _backStack
 * there, and the same change is queued to the UI thread's back stack through the UI executor. A
 * view model is set on its item only after the item has been queued, so the UI side learns of it
 * through ViewModelCreated. A holding screen found before a push is moved back above the new
 * screen afterwards. Tab view models are registered when their page gets its item and unregistered
 * when the page leaves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Keeps the back stack on the main thread, creates the view models there and mirrors every
    /// change to the UI thread's back stack. A tabbed page's tabs are in the active tab registry (where
    /// the tab views find them) while the page is on the stack. A holding screen stays on top while it holds. Screens
    /// closed to show a new root leave their own view models disposed on the main thread once the UI thread has removed their
    /// views (so a signed-out user's screens listen no more).
    /// </summary>
    public sealed class NavigationService : INavigationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NavigationService));

        /// <summary>
        /// The main thread's copy; the last entry is the top screen.
        /// </summary>
        private readonly List<BackStackItem> _backStack = new List<BackStackItem>();
        private readonly IComponentContext _componentContext;
        private readonly UIThreadBackStack _uiThreadBackStack;
        private readonly IUIThreadExecutor _uiThreadExecutor;
        private readonly IMainThreadExecutor _mainThreadExecutor;
        private readonly IActiveTabViewModelRegistry _tabRegistry;

        public NavigationService(IComponentContext componentContext, UIThreadBackStack uiThreadBackStack, IUIThreadExecutor uiThreadExecutor,
                                 IMainThreadExecutor mainThreadExecutor, IActiveTabViewModelRegistry tabRegistry)
        {
            _componentContext = componentContext;
            _uiThreadBackStack = uiThreadBackStack;
            _uiThreadExecutor = uiThreadExecutor;
            _mainThreadExecutor = mainThreadExecutor;
            _tabRegistry = tabRegistry;
        }

        public void Navigate<TViewModel>() where TViewModel : class, INavigatableViewModel
        {
            OnMainThread(() =>
            {
                // Example: with [Main, Holding], pushing X gives [Main, Holding, X], and KeepOnTop
                // then makes it [Main, X, Holding] with a new item for the same holding view
                // model.
                BackStackItem holding = FindHolding();
                BackStackItem item = Push(typeof(TViewModel));
                SetViewModel(item, _componentContext.Resolve<TViewModel>());
                KeepOnTop(holding);
            });
        }

        public void Navigate(INavigatableViewModel viewModel)
        {
            OnMainThread(() =>
            {
                BackStackItem holding = FindHolding();
                BackStackItem item = Push(viewModel.GetType());
                SetViewModel(item, viewModel);
                KeepOnTop(holding);
            });
        }

        public void Navigate(Func<INavigatableViewModel> createViewModel)
        {
            // The factory is called inside the main-thread action, so the view model is made on
            // the main thread.
            OnMainThread(() => Navigate(createViewModel()));
        }

        public void NavigateAsRoot<TViewModel>() where TViewModel : class, INavigatableViewModel
        {
            NavigateAsRoot<TViewModel>(viewModel => { });
        }

        public void NavigateAsRoot<TViewModel>(Action<TViewModel> prepare) where TViewModel : class, INavigatableViewModel
        {
            OnMainThread(() =>
            {
                BackStackItem holding = FindHolding();
                // The old items are copied before clearing, so the root lands at index 0 and the
                // closed items can still be popped from the UI copy afterwards.
                BackStackItem[] closed = _backStack.ToArray();
                _backStack.Clear();
                BackStackItem root = Push(typeof(TViewModel));
                var viewModel = _componentContext.Resolve<TViewModel>();
                // prepare runs before SetViewModel, so tab registration and ViewModelCreated
                // listeners see the prepared view model.
                prepare(viewModel);
                SetViewModel(root, viewModel);
                // Reversed so that the UI copy pops the closed screens from the top down.
                foreach (BackStackItem item in closed.Reverse())
                {
                    UnregisterTabs(item);
                    // The holding view model is kept because KeepOnTop pushes it again below, and
                    // only owned view models are disposed; the flag is computed here on the main
                    // thread and captured.
                    bool dispose = item != holding && IsOwned(item.ViewModel);
                    _uiThreadExecutor.Execute(() =>
                    {
                        _uiThreadBackStack.Pop(item);
                        if (dispose)
                        {
                            _mainThreadExecutor.Execute(() => ((IDisposable)item.ViewModel).Dispose());
                        }
                    });
                }

                // The holding item was already cleared from _backStack, so Remove fails and no
                // second UI pop is queued; only a new item for it is pushed above the root.
                KeepOnTop(holding);
            });
        }

        public void Close(INavigatableViewModel viewModel)
        {
            OnMainThread(() =>
            {
                // Found by reference, so a view model not on the stack makes this do nothing;
                // Close removes any position, even a holding screen, and never disposes.
                BackStackItem item = _backStack.FirstOrDefault(i => ReferenceEquals(i.ViewModel, viewModel));
                if (item == null)
                {
                    return;
                }

                _backStack.Remove(item);
                UnregisterTabs(item);
                _logger.Info($"Close {item}");
                _uiThreadExecutor.Execute(() => _uiThreadBackStack.Pop(item));
            });
        }

        public bool GoBack()
        {
            // The root screen is never popped; false tells the caller that nothing was done.
            if (_backStack.Count < 2)
            {
                return false;
            }

            BackStackItem top = _backStack[_backStack.Count - 1];
            // A holding screen on top takes Back for itself: it reports true but leaves the stack
            // as it was.
            if (top.ViewModel is IHoldingScreenViewModel { IsHolding: true })
            {
                return true;
            }

            // GoBack changes _backStack directly on the calling thread, without OnMainThread.
            _backStack.RemoveAt(_backStack.Count - 1);
            UnregisterTabs(top);
            _logger.Info($"Back from {top}");
            _uiThreadExecutor.Execute(() => _uiThreadBackStack.Pop(top));
            return true;
        }

        /// <summary>
        /// A disposable view model made for its screen alone (exported as one instance for each use), which its closed
        /// screen leaves to nobody.
        /// </summary>
        private static bool IsOwned(INavigatableViewModel viewModel)
        {
            // Both tests must pass: the type implements IDisposable, and it declares on itself
            // (inherited attributes are ignored) an Export attribute with
            // InstanceKind.MultiInstance; any other view model is never disposed here.
            return viewModel is IDisposable && viewModel.GetType().GetCustomAttributes(typeof(ExportAttribute), false)
                .Cast<ExportAttribute>().Any(export => export.InstanceKind == InstanceKind.MultiInstance);
        }

        private BackStackItem FindHolding()
        {
            return _backStack.LastOrDefault(item => item.ViewModel is IHoldingScreenViewModel { IsHolding: true });
        }

        /// <summary>Shows the holding screen again over a screen shown after it.</summary>
        private void KeepOnTop(BackStackItem holding)
        {
            // Nothing to do when there is no holding screen or when it is already on top.
            if (holding == null || _backStack[_backStack.Count - 1] == holding)
            {
                return;
            }

            if (_backStack.Remove(holding))
            {
                _uiThreadExecutor.Execute(() => _uiThreadBackStack.Pop(holding));
            }

            // A new item with a fresh Id but the same view model, so the UI copy makes a new view
            // for it at the top.
            SetViewModel(Push(holding.ViewModelType), holding.ViewModel);
        }

        private void SetViewModel(BackStackItem item, INavigatableViewModel viewModel)
        {
            if (viewModel is ITabbedPageViewModel tabbed && tabbed.TabViewModelCollection != null)
            {
                foreach (ITabViewModel tab in tabbed.TabViewModelCollection)
                {
                    // Register returns the existing key for a tab already present, so registering
                    // again after KeepOnTop adds no duplicate.
                    _tabRegistry.Register(tab);
                }

                tabbed.TabViewModelCollection.CollectionChanged += (sender, args) =>
                {
                    // NewItems is null when nothing was added, for example on a removal or reset;
                    // this handler does not unregister removed tabs.
                    foreach (ITabViewModel tab in args.NewItems ?? Array.Empty<ITabViewModel>())
                    {
                        _tabRegistry.Register(tab);
                    }
                };
            }

            // Set last, so tabs are registered before ViewModelCreated listeners run.
            item.SetViewModel(viewModel);
        }

        private void UnregisterTabs(BackStackItem item)
        {
            if (item.ViewModel is ITabbedPageViewModel tabbed && tabbed.TabViewModelCollection != null)
            {
                foreach (ITabViewModel tab in tabbed.TabViewModelCollection)
                {
                    _tabRegistry.Unregister(tab);
                }
            }
        }

        /// <summary>Runs at once on the main thread; from any other thread (a command run by a click), queued to it.</summary>
        private void OnMainThread(Action action)
        {
            // Compares thread ids, so a call already on the main thread runs synchronously and its
            // changes are visible when it returns.
            if (_mainThreadExecutor.ThreadId == Environment.CurrentManagedThreadId)
            {
                action();
            }
            else
            {
                _mainThreadExecutor.Execute(action);
            }
        }

        private BackStackItem Push(Type viewModelType)
        {
            var item = new BackStackItem(viewModelType);
            _logger.Info($"Navigate to {item}");
            _backStack.Add(item);
            // The UI copy receives the item while ViewModel is still null; listeners there wait
            // for ViewModelCreated, as TopViewModelService does.
            _uiThreadExecutor.Execute(() => _uiThreadBackStack.Push(item));
            return item;
        }
    }
}
