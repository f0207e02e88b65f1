using System;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// Tells whoever draws during a fling (axes skip ticks then) when one starts and ends.
    /// </summary>
    public sealed class FlingEffect
    {
        public bool IsInProgress { get; private set; }

        public event Action<int> FlingStarted;

        public event Action FlingFinished;

        public void RaiseFlingStarted(int durationMilliseconds)
        {
            IsInProgress = true;
            FlingStarted?.Invoke(durationMilliseconds);
        }

        public void RaiseFlingFinished()
        {
            if (!IsInProgress)
            {
                return;
            }

            IsInProgress = false;
            FlingFinished?.Invoke();
        }
    }
}
