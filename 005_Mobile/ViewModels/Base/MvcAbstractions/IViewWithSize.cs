/*
 * A view whose integer width and height can be read, with an event for size changes.
 */
using System;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface IViewWithSize
    {
        int Width { get; }

        int Height { get; }

        event Action SizeChanged;
    }
}
