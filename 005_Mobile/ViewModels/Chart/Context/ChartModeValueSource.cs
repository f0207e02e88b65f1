/*
 * Holds a chart's current mode, starting at Default, and raises Invalidated only when a different
 * mode is set.
 */
using System;

namespace Mobile.ViewModels.Chart.Context
{
    public sealed class ChartModeValueSource
    {
        public ChartMode Value { get; private set; }

        public event Action Invalidated;

        public void SetValue(ChartMode mode)
        {
            if (Value == mode)
            {
                return;
            }

            Value = mode;
            Invalidated?.Invoke();
        }
    }
}
