/*
 * A gesture recognizer that reports each long tap with its pixel position.
 */
using System;
using Common.Domain.Geometry;

namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface ILongTapGestureRecognizer : IGestureRecognizer
    {
        event Action<PixelCoordinates> LongTap;
    }
}
