using System;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    /// <summary>
    /// A view that tells where it is drawn, so view models can keep other elements clear of it.
    /// </summary>
    public interface IViewWithBounds
    {
        Bounds Bounds { get; }

        event Action BoundsChanged;
    }
}
