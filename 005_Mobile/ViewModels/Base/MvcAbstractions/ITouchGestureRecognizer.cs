/*
 * Reports touch down, touch up and cancelled touches, each with the pixel position where it
 * happened.
 */
using System;
using Common.Domain.Geometry;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface ITouchGestureRecognizer : IGestureRecognizer
    {
        event Action<PixelCoordinates> TouchDown;

        event Action<PixelCoordinates> TouchUp;

        event Action<PixelCoordinates> TouchCancelled;
    }
}
