using System;

namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// The size of a chart view, pushed in by the view and read by its view model.
    /// </summary>
    public sealed class SizeProvider : ISizeProvider
    {
        public double Width { get; private set; }

        public double Height { get; private set; }

        public event Action SizeChanged;

        public void SetWidthAndHeight(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public void RaiseSizeChanged() => SizeChanged?.Invoke();
    }
}
