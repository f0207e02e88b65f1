using System;

namespace Mobile.ViewModels.Chart.Context.ViewPort
{
    /// <summary>
    /// Which bars are visible: from <see cref="XCoordinate"/>.Index up to <see cref="MaxVisibleIndex"/>.
    /// </summary>
    public interface IViewPort
    {
        ChartXCoordinate XCoordinate { get; }

        int MaxVisibleIndex { get; }

        /// <summary>The first visible index when the last bar sits at the right edge.</summary>
        int DefaultStartIndex { get; }

        event Action<ViewPortFields> Changed;
    }
}
