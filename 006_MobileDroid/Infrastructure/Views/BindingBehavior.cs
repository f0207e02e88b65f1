using System;
using Android.OS;

namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// Prebinds a bindable view for each data context it gets and creates its bindings when its
    /// <see cref="BindMode"/> says so; clears them on dispose. Without a data context nothing is prebound
    /// or bound, since Prebind reads the view model.
    /// </summary>
    public sealed class BindingBehavior<TView, TViewModel> : IBindingBehavior
        where TView : class, IBindable<TViewModel>
    {
        private readonly IBindingSetFactory _bindingSetFactory;
        private Handler _handler;
        private TView _view;
        private bool _isBound;
        private bool _isBindPending;

        public BindingBehavior(TView view, IBindingSetFactory bindingSetFactory)
        {
            _view = view;
            _bindingSetFactory = bindingSetFactory;
            _view.BindingContext.DataContextChanged += OnDataContextChanged;
            PrebindAndBind();
        }

        public void InvalidateBindings()
        {
            if (_isBound)
            {
                Bind();
            }
        }

        public void Dispose()
        {
            if (_view == null)
            {
                return;
            }

            _view.BindingContext.DataContextChanged -= OnDataContextChanged;
            _view.BindingContext.ClearAllBindings();
            _view = null;
        }

        private void OnDataContextChanged(object sender, EventArgs e)
        {
            PrebindAndBind();
        }

        private void PrebindAndBind()
        {
            // The untyped data context is asked first: a view of a value (a list item's enum or struct) reads null as no
            // value, which its typed data context cannot hold.
            if (_view.BindingContext.DataContext == null)
            {
                return;
            }

            TViewModel viewModel = _view.DataContext;

            BindMode mode = _view.Prebind(viewModel);
            if (_isBound && mode != BindMode.CreateBindingsAfterBind && mode != BindMode.Full)
            {
                return;
            }

            if (mode == BindMode.Async || mode == BindMode.ApplyBindingsDeferred || mode == BindMode.Lazy || mode == BindMode.OnPostInflate)
            {
                BindLater();
            }
            else
            {
                Bind();
            }
        }

        private void BindLater()
        {
            if (_isBindPending)
            {
                return;
            }

            _isBindPending = true;
            _handler ??= new Handler(Looper.MainLooper);
            _handler.Post(() =>
            {
                if (_view != null && _isBindPending)
                {
                    Bind();
                }
            });
        }

        private void Bind()
        {
            _isBindPending = false;
            _view.BindingContext.ClearAllBindings();
            IBindingSet bindingSet = _bindingSetFactory.Create<TView, TViewModel>(_view);
            _view.CreateBindings(bindingSet);
            bindingSet.Apply();
            _isBound = true;
        }
    }
}
