using System;

namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// Creates a bindable view's bindings when its <see cref="BindMode"/> says so, and clears them
    /// on dispose.
    /// </summary>
    public sealed class BindingBehavior<TView, TViewModel> : IBindingBehavior
        where TView : class, IBindable<TViewModel>
    {
        private readonly IBindingSetFactory _bindingSetFactory;
        private TView _view;
        private bool _isBound;

        public BindingBehavior(TView view, IBindingSetFactory bindingSetFactory)
        {
            _view = view;
            _bindingSetFactory = bindingSetFactory;
            _view.BindingContext.DataContextChanged += OnDataContextChanged;

            TViewModel viewModel = _view.DataContext;
            BindMode mode = _view.Prebind(viewModel);
            if (mode == BindMode.Default || viewModel != null)
            {
                Bind();
            }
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
            TViewModel viewModel = _view.DataContext;
            if (viewModel == null)
            {
                return;
            }

            BindMode mode = _view.Prebind(viewModel);
            if (!_isBound || mode == BindMode.CreateBindingsAfterBind)
            {
                Bind();
            }
        }

        private void Bind()
        {
            _view.BindingContext.ClearAllBindings();
            IBindingSet bindingSet = _bindingSetFactory.Create<TView, TViewModel>(_view);
            _view.CreateBindings(bindingSet);
            bindingSet.Apply();
            _isBound = true;
        }
    }
}
