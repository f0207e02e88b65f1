using System;
using Common.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Context
{
    /// <summary>
    /// The drawing a tap on the chart selected (its tools show), or none for a tap away from them all; each tap tells the
    /// listeners, on the main thread.
    /// </summary>
    public sealed class DrawingSelection
    {
        public IMainThreadDrawing Drawing { get; private set; }

        public event Action Selected;

        public void Select(IMainThreadDrawing drawing)
        {
            Drawing = drawing;
            Selected?.Invoke();
        }
    }
}
