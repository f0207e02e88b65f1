/*
 * Base activity that resolves its view model once app services are ready and exposes it as the
 * DataContext of an MvvmCross binding context. OnCreate registers a deferred callback tied to a
 * cancellation token. That callback resolves TViewModel and assigns it through the UI dispatcher,
 * and OnDestroy cancels the token before it disposes the binding context.
 */
using System.Threading;
using Android.OS;
using Common.Domain.Application;
using Common.Domain.MemoryProfiling;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Infrastructure;
using Mobile.ViewModels.Localization;
using global::MvvmCross.Binding.BindingContext;
using global::MvvmCross.Binding.Droid.BindingContext;
using global::MvvmCross.Binding.Droid.Views;
using global::MvvmCross.Platform.Core;
using BindingContext = Mobile.Droid.miriNex.MvxConfiguration.BindingContext;

// ReSharper disable ExplicitCallerInfoArgument

namespace Mobile.Droid.miriNex.Views.Main
{
    public class BindableActivity<TViewModel> : RtlLanguageDirectionSupportActivity, IMvxBindingContextOwner, IMvxLayoutInflaterHolder
        where TViewModel : class
    {
        private readonly CancellationToken _cancellationToken;
        private readonly CancellationTokenSource _cancellationTokenSource;
        
        /// <summary>
        /// Runtime-wrapping constructor; the activity serves as both the context and the layout
        /// inflater holder of the binding context, and it is registered with MemoryMonitorService.
        /// </summary>
        protected BindableActivity(System.IntPtr ptr, Android.Runtime.JniHandleOwnership ownership)
            : base(ptr, ownership)
        {
            BindingContext = new BindingContext(this, this);
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
            
            MemoryMonitorService.Add(this);
        }

        protected BindableActivity()
        {
            BindingContext = new MvxAndroidBindingContext(this, null);
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;
        }

        protected TViewModel ViewModel
        {
            // A DataContext that is not a TViewModel throws on the cast; null passes through.
            get => (TViewModel) BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxBindingContext BindingContext { get; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Bootstrapper.ServicesInitializedStatus.Instance.ExecuteInMainThreadWhenInitialized(MainThreadOnServicesReady, _cancellationToken);
        }

        private void MainThreadOnServicesReady()
        {
            var uiDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();
            // The dispatcher comes from RootResolver but the view model comes from Resolver, so
            // both resolvers are used once services report ready.
            var viewModel = Resolver.Instance.Resolve<TViewModel>();
            
            uiDispatcher.ExecuteAsync(() =>
            {
                ViewModel = viewModel;
            }, cancellationToken: _cancellationToken);
        }

        protected override void OnDestroy()
        {
            // Cancelling first lets the token stop a ready callback or dispatched assignment that
            // is still pending before the binding context is disposed below.
            _cancellationTokenSource.CancelAndDispose();

            MemoryMonitorService.Remove();

            BindingContext.Dispose();
            
            base.OnDestroy();
        }
    }
}
