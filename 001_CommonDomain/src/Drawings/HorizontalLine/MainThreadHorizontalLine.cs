/*
 * Live horizontal line whose price is stored in its memento; only a real change raises
 * PriceChanged.
 */
using System;
using Common.Domain.Persistence.Drawings;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Drawings.HorizontalLine
{
    public sealed class MainThreadHorizontalLine : MainThreadDrawingBase<HorizontalLineMemento>, IHorizontalLine
    {
        public MainThreadHorizontalLine(HorizontalLineMemento memento, string originalDrawingId) : base(memento, originalDrawingId)
        {
        }

        public override DrawingType DrawingType => DrawingType.HorizontalLine;

        public double? Price
        {
            get => Memento.Price;
            set
            {
                // Compares nullable values: null to null is no change, but null to any price is a
                // change.
                if (Memento.Price == value)
                    return;
                Memento.Price = value;
                // Reported through PriceChanged only, not through the base class's settings or
                // points events.
                PriceChanged.Raise();
            }
        }

        public event Action PriceChanged;
    }
}
