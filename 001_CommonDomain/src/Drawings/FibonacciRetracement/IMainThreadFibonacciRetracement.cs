/*
 * Live retracement as callers see it: price display, levels, two anchors, an event for level
 * changes, and rotation in either direction.
 */
using System;
using Common.Domain.Drawings.FibonacciRetracement.Levels;

namespace Common.Domain.Drawings.FibonacciRetracement
{
    public interface IMainThreadFibonacciRetracement : IMainThreadDrawing
    {
        bool ShowPrices { get; set; }

        IFibonacciLevel[] Levels { get; }

        IPoint StartPoint { get; }

        IPoint EndPoint { get; }

        event Action<IMainThreadFibonacciRetracement> LevelsUpdated;

        void Rotate(RotationDirection rotationDirection);
    }
}
