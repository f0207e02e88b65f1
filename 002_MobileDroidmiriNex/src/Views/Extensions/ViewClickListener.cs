/*
 * Connects a view's Click event to a command, running it only when CanExecute returns true.
 * Disposing the listener removes the handler again.
 */
using System;
using Android.Views;
using Common.Domain.TestInstrumentation;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public class ViewClickListener : MemoryTrackingObject, IDisposable
    {
        private readonly IMobileCommand _command;
        private readonly View _view;

        public ViewClickListener(View view, IMobileCommand command) {
            _view = view;
            _command = command;
            // Subscribes straight away, so the view holds a reference to this object until Dispose
            // is called.
            _view.Click += OnClick;
        }
        
         private void OnClick(object sender, EventArgs eventArgs) {
            if(_command.CanExecute() == false)
                return;
            
            _command.Execute();
        }

        /// <summary>
        /// Dispose is the only place the handler is removed.
        /// </summary>
        public void Dispose() {
            _view.Click -= OnClick;
        }
    }
}
