/*
 * Chooses how an action runs from its inflate priority. Immediate runs the action synchronously on
 * the caller's thread unless the token is already cancelled. Low, Normal and High queue the action
 * on the UI-thread dispatcher at the matching dispatcher priority, together with the token.
 */
using System;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views
{
    public class ViewActionScheduler : IViewActionScheduler
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public ViewActionScheduler(IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
        }
        
        public void InvokeOrSchedule(Action action, InflatePriority inflatePriority, IPublicCancellationToken cancellationToken)
        {
            switch (inflatePriority)
            {
                case InflatePriority.Immediate:
                    // Cancellation is checked once before running, and the action is not moved to
                    // any thread.
                    if (!cancellationToken.IsCanceled)
                    {
                        action();
                    }
                    break;
                case InflatePriority.Low:
                    // Queued cases return at once, and the token goes with the action to the
                    // dispatcher.
                    _uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Low, cancellationToken);
                    break;
                case InflatePriority.Normal:
                    _uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.Normal, cancellationToken);
                    break;
                case InflatePriority.High:
                    _uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority.High, cancellationToken);
                    break;
                default:
                    // Any enum value outside the four handled ones throws
                    // ArgumentOutOfRangeException.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
