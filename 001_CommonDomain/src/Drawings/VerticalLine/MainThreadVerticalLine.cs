/*
 * Vertical line drawing whose only own value, its time, lives in the VerticalLineMemento rather
 * than in this object.
 */
using System;
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings.VerticalLine
{
    public sealed class MainThreadVerticalLine : MainThreadDrawingBase<VerticalLineMemento>, IVerticalLine
    {
        public MainThreadVerticalLine(VerticalLineMemento memento, string originalDrawingId) : base(memento, originalDrawingId)
        {
        }

        public override DrawingType DrawingType => DrawingType.VerticalLine;

        public DateTime? DateTime
        {
            // Reads and writes go straight to the memento, so the saved state always matches this
            // property, null included.
            get => Memento.DateTime;
            set => Memento.DateTime = value;
        }
    }
}
