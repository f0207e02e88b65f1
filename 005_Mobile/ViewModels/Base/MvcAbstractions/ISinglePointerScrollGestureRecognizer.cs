using System;
using Common.Domain.Geometry;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface ISinglePointerScrollGestureRecognizer : IGestureRecognizer
    {
        /// <summary>The pointer's previous position and its movement since then.</summary>
        event Action<PixelCoordinates, PixelDelta> Scroll;

        /// <summary>A second pointer touched the view; the scroll gesture ends.</summary>
        event Action ExtraPointerDetected;
    }
}
