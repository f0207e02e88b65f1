/*
 * Binds a command to a view's clicks and keeps the view's Enabled state in step with whether the
 * command can run. Each bound command is wrapped by a factory-made command created with a 300 ms
 * interval. Clicks run the wrapper only when it can execute, and its CanExecuteChanged events
 * re-evaluate Enabled. Binding a new value or disposing the binding unsubscribes from and disposes
 * the previous wrapper.
 */
using System;
using Android.Runtime;
using Android.Views;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.ViewModels.Commands.SkipQuickClickCommand;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Platform.Core;

// ReSharper disable CheckNamespace
namespace Mobile.Droid.miriNex.Bindings
// ReSharper restore CheckNamespace
{
    public class SkipQuickClickCommandAndEnabilityBinding : MvxAndroidTargetBinding<View, IMobileCommand>
    {
        private readonly ISkipQuickClickCommandFactory _skipQuickClickCommandFactory;
        private readonly View _view;

        [CanBeNull] private IMobileCommand _mobileCommand;

        public SkipQuickClickCommandAndEnabilityBinding(View view) : base(view)
        {
            _skipQuickClickCommandFactory = Resolver.Instance.Resolve<ISkipQuickClickCommandFactory>();
            _view = view;
            _view.Click += OnClick;
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (_mobileCommand != null && _mobileCommand.CanExecute())
            {
                _mobileCommand.Execute();
            }
        }

        protected override void SetValueImpl(View target, IMobileCommand value)
        {
            // The old wrapper is released before the null check. Binding null therefore leaves no
            // command: clicks do nothing and Enabled keeps its last value.
            TryUnsubscribeAndDisposeMobileCommand();
            if (value == null)
            {
                return;
            }

            _mobileCommand = _skipQuickClickCommandFactory.Create(value, 300.Milliseconds());
            // Subscribing before the first UpdateViewEnabled keeps later CanExecute changes from
            // being missed.
            _mobileCommand.CanExecuteChanged += OnCanExecuteChanged;
            UpdateViewEnabled();
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            UpdateViewEnabled();
        }

        private void UpdateViewEnabled()
        {
            if (_mobileCommand != null)
            {
                // Example: while the wrapper reports CanExecute false, the view is disabled, and
                // OnClick would skip it in any case.
                _view.Enabled = _mobileCommand.CanExecute();
            }
        }

        private void TryUnsubscribeAndDisposeMobileCommand()
        {
            if (_mobileCommand == null)
            {
                return;
            }

            _mobileCommand.CanExecuteChanged -= OnCanExecuteChanged;
            _mobileCommand.Dispose();
            _mobileCommand = null;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _view.Click -= OnClick;
                TryUnsubscribeAndDisposeMobileCommand();
            }

            base.Dispose(isDisposing);
        }
    }
}
