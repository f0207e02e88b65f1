/*
 * A gesture recognizer that reports each single tap with its pixel position.
 */
using System;
using Common.Domain.Geometry;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface ISingleTapGestureRecognizer : IGestureRecognizer
    {
        event Action<PixelCoordinates> SingleTap;
    }
}
