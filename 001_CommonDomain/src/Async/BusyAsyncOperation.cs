/*
 * Wraps a task factory behind a busy flag. TryStartAsync runs the task only when no run is under
 * way, and it raises IsBusyChanged when the flag turns on and again when it turns off.
 */
using System;
using System.Threading.Tasks;

namespace Common.Domain.Async
{
    /// <summary>
    /// Refuses to start while a run is busy, so runs never overlap.
    /// </summary>
    public sealed class BusyAsyncOperation<TParameter> : IBusyAsyncOperation, IBusyAsyncOperationWithParameter<TParameter>
    {
        private readonly Func<TParameter, Task> _createTask;
        private bool _isBusy;

        public BusyAsyncOperation(Func<TParameter, Task> createTask)
        {
            _createTask = createTask;
        }

        public bool IsBusy
        {
            get => _isBusy;
            private set
            {
                if (_isBusy == value)
                    return;
                _isBusy = value;
                IsBusyChanged?.Invoke();
            }
        }

        public event Action IsBusyChanged;

        public Task<bool> TryStartAsync()
        {
            // Runs with default(TParameter), which is null for reference types.
            return TryStartAsync(default(TParameter));
        }

        public async Task<bool> TryStartAsync(TParameter parameter)
        {
            // The check and the set both happen before the first await, so a call made while a run
            // is pending returns false at once.
            if (IsBusy)
                return false;
            IsBusy = true;
            try
            {
                await _createTask(parameter);
                return true;
            }
            finally
            {
                // The flag clears even when the task throws; the exception then reaches the caller
                // instead of a false result.
                IsBusy = false;
            }
        }
    }
}
