/*
 * Tracks whether the app is active, with subclasses setting IsActive. Events and an Activation
 * task report the state; the task is pending while the app is inactive and completes on
 * activation.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// Raises <see cref="Activated"/> or <see cref="Deactivated"/> when <see cref="IsActive"/>
    /// really changes.
    /// </summary>
    public abstract class ApplicationStateBase : IApplicationState
    {
        /// <summary>
        /// Starts pending, because the state starts inactive.
        /// </summary>
        private TaskCompletionSource<bool> _activation = NewActivation();
        private bool _isActive;

        public event Action Activated;

        public event Action Deactivated;

        public Task Activation => _activation.Task;

        public bool IsActive
        {
            get => _isActive;
            protected set
            {
                if (_isActive == value)
                {
                    return;
                }

                _isActive = value;
                if (value)
                {
                    // The task completes before Activated is raised, and
                    // RunContinuationsAsynchronously keeps its awaiters from running inside this
                    // setter.
                    _activation.TrySetResult(true);
                    Activated?.Invoke();
                }
                else
                {
                    // Replaced, not reset: awaiters of the new task wait for the next activation,
                    // while holders of the old, completed task carry on.
                    _activation = NewActivation();
                    Deactivated?.Invoke();
                }
            }
        }

        private static TaskCompletionSource<bool> NewActivation()
        {
            return new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        }
    }
}
