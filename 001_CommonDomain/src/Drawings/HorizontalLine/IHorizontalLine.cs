/*
 * Horizontal line with an optional price and an event when it changes.
 */
using System;

namespace Common.Domain.Drawings.HorizontalLine
{
    public interface IHorizontalLine : IMainThreadDrawing
    {
        double? Price { get; set; }

        event Action PriceChanged;
    }
}
