/*
 * Reports a panel's width and height and signals when they change.
 */
using System;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface ISizeProvider
    {
        double Width { get; }

        double Height { get; }

        event Action SizeChanged;
    }
}
