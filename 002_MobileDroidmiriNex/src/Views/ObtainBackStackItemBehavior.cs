/*
 * Links a back-stack view to its back-stack entry. The constructor reads the entry id from the
 * fragment arguments, finds the matching entry in the UI-thread back stack, and assigns it to the
 * view. It then tries to set the view's data context from the entry's view model. When the entry
 * later reports a created view model on the main thread, another attempt is queued on the
 * UI-thread dispatcher. Dispose unsubscribes from the entry and cancels the token attached to
 * queued attempts.
 */
using System;
using System.Linq;
using AndroidX.Fragment.App;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Common.Domain.Application;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.miriNex.Views
{
    public class ObtainBackStackItemBehavior<TViewModel> : IDisposable
        where TViewModel : class, INavigatableViewModel
    {
        private readonly IBackStackView _backStackView;
        private readonly ILogger _logger;
        /// <summary>
        /// Its public token goes with every dispatched attempt and is cancelled in Dispose.
        /// </summary>
        private readonly PrivateCancellationToken _privateCancellationToken;
        private string _backStackItemId;

        public ObtainBackStackItemBehavior(IBackStackView backStackView)
        {
            _backStackView = backStackView;
            _logger = LoggerFactory.GetClassLogger(_backStackView.GetType().Name);
            _privateCancellationToken = new PrivateCancellationToken();
            
            ObtainBackStackItem();
        }

        /// <summary>
        /// Read from the arguments once and cached. The view must be a Fragment, or the cast
        /// throws.
        /// </summary>
        private string BackStackItemId => _backStackItemId ?? (_backStackItemId = ((Fragment) _backStackView).Arguments.GetString(
                                              "BackStackItemKey")
                                                  .NotNull());

        private void ObtainBackStackItem()
        {
            var backStack = Resolver.Instance.Resolve<IUIThreadBackStack>();

            // Entries are matched by Id, and if two share an id the first one wins.
            _backStackView.BackStackItem =
                backStack.BackStack.FirstOrDefault(i => i.Id == BackStackItemId);

            if (_backStackView.BackStackItem == null)
            {
                _logger.Warn($"Cannot find DroidBackStackItem for {BackStackItemId}");
                // Without an entry, nothing is subscribed and the data context stays unset, and
                // Dispose then skips unsubscribing.
                return;
            }

            _backStackView.BackStackItem.ViewModelCreated += OnViewModelCreatedInMainThread;
            // Covers a view model that already exists. If none exists yet, the data context is set
            // to null until the event fires.
            TryToSetDataContext();
        }

        private void OnViewModelCreatedInMainThread()
        {
            ThreadAssert.IsMain();
            // Moves from the main thread to the UI-thread dispatcher at Normal priority.
            RootResolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(TryToSetDataContext, DispatcherPriority.Normal,
                _privateCancellationToken.PublicToken);

        }

        private void TryToSetDataContext()
        {
            // Null when the entry or its view model is missing, and the cast throws if the view
            // model has another type.
            var viewModel = (TViewModel) _backStackView.BackStackItem?.ViewModel;

            // A view that does not implement IBindable<TViewModel> gets nothing assigned, but the
            // log line still runs.
            if (_backStackView is IBindable<TViewModel> bindable)
            {
                bindable.DataContext = viewModel;
            }

            _logger.Info($"DataContext is set to {viewModel.ToStringOrNullValue()}");
        }

        public void Dispose()
        {
            if (_backStackView.BackStackItem!=null)
            {
                _backStackView.BackStackItem.ViewModelCreated -= OnViewModelCreatedInMainThread;
            }

            _privateCancellationToken.Cancel();
        }
    }
}
